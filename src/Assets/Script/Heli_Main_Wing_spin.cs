/*
 * Spins backFan about its local x axis and topfan about local z, each at wingsSpeed degrees per
 * second.
 */
using UnityEngine;

public class HeliMainWingSpin : MonoBehaviour {
	
	public GameObject backFan ,topfan ;
		
		public float wingsSpeed = 1000 ;
	
	// Update is called once per frame
	
	void Update () {
	
		backFan.transform.Rotate(wingsSpeed*Time.deltaTime,0,0);
		
		topfan.transform.Rotate(0,0,wingsSpeed*Time.deltaTime);
		  
	}
}
