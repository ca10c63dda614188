/*
 * Each frame finds the object named Apache(Clone) and, if present, copies its world position and
 * rotation onto this one.
 */
using UnityEngine;

public class folowHeli : MonoBehaviour {

GameObject targetHeli ;


void Start () {

}

// Update is called once per frame

void Update () {
		
		targetHeli  = GameObject.Find("Apache(Clone)");
		
		if(targetHeli!=null)
		{   
			transform.position = targetHeli.transform.position;
			
			transform.rotation = targetHeli.transform.rotation;
		
		}
		
	}
}
