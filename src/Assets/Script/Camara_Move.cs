/*
 * Slides this object between two found scene points after the on-screen button is pressed: Start
 * fills the waypoints, OnGUI sets the start time and distance, and Update interpolates.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	
	public Vector3[] waypoint ; 
	
	private bool isTrigger;
	
	public float speed = 1.0f;
	
	private float startTime;

	private float journeyLength;
	
	
	// Use this for initialization

	void  Start (){
		
		waypoint = new Vector3[2];
		
		   waypoint[0] =GameObject.Find("CameraWaypoint1").transform.position;
		
		   waypoint[1] = GameObject.Find("CameraWaypoint2").transform.position;
		
	}

	void Update () {
		
		if(isTrigger)
	{
		// With a distance of 10, speed 1 and 5 s elapsed, the fraction is 0.5; Lerp clamps values
		// above 1, so the object stops at waypoint[1].
		transform.position = Vector3.Lerp(waypoint[0], waypoint[1], (Time.time - startTime) * speed / journeyLength);
	}
		
	}
	
	
	void OnGUI()
	{
		
		if(GUI.Button(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.1f,Screen.height*0.05f),"Move Camera"))
		{
			
			isTrigger = true;
			startTime = Time.time;
			journeyLength = Vector3.Distance(waypoint[0], waypoint[1]);

		}
		
	}
	
}
