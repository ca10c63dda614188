/*
 * Spawns one heli at a random start position after instantiateTime; when no "Apache(Clone)" object
 * remains, schedules the next spawn 180 seconds later.
 */
using UnityEngine;

public class HeliInstantiate : MonoBehaviour {
	
	public Transform heli ; 
	
	private int instantiateTime = 5 ;
	
	public Transform [] heliStartPosition ;
	
	private int NUMBER_OF_HELI_POSITION = 7 ;
	
	private bool isHeliInstantiate ;
	
	void Start (){
		
	}
	 
	// Update is called once per frame
	
	void Update (){

		 // The int Range excludes its max, giving 0 to 6, so heliStartPosition needs at least
		 // seven entries.
		 int randomRange = Random.Range(0,NUMBER_OF_HELI_POSITION);
		
		if(Time.time > instantiateTime)
		{	
		    if(!isHeliInstantiate)
			{	
				
				isHeliInstantiate = true;
				
				   Instantiate(heli,heliStartPosition[randomRange].position,Quaternion.identity);
			}
		}
		
		if(GameObject.Find("Apache(Clone)")==null && isHeliInstantiate)
		  {
			  
			  isHeliInstantiate = false;
			  
			  instantiateTime = (int)(Time.time+180);
			  
			  
		  }

	}
}
