/*
 * Orbits the camera around target. Touch drags in Update change the yaw x and pitch y and set
 * direction flags. LateUpdate applies a steady yaw drift from those flags, applies scroll-wheel
 * and pinch zoom, clamps distance and pitch, and then places the camera. Both update methods do
 * nothing while menu.isQuit is set. Start records an accelerometer calibration that
 * getAccelerometer applies.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour {
	
	public Transform target ;
	
	public float distanceMin = 10f;
	
	public float distanceMax = 15f;
	
	public float distanceInitial = 12.5f;
	
	public float scrollSpeed = 1f;
	
	public float xSpeed = 250.0f ;
	
	public float ySpeed = 120.0f;
	
	public int yMinLimit = -40 ;
	
	public int yMaxLimit = 80;
	
	private float x  ;
	
	private float y  ;
	
	private float  distanceCurrent ;
	
	public float startTime ;
	
	public Vector2 startPos ;
	
	public bool left ;
	
	public bool right  ;
	
	public bool upperLeft;
	
	public bool upperRight ;
	
	public Matrix4x4 calibrationMatrix ;
	
	void Start()
	{
		
		calibrateAccelerometer();
	
	    Vector3 angles = transform.eulerAngles;
	
	    // x holds yaw and y holds pitch; they go back into Quaternion.Euler(y, x, 0).
	    x = angles.y ;
	    y = angles.x ;
		
		distanceCurrent = distanceInitial;
		
		if(rigidbody)
		 rigidbody.freezeRotation = true;
	}
	
	
	void Update()
	{
	   
	   if(!menu.isQuit)
	   {
		 
		  if(Input.touchCount>0)
		  {
			   
			   Touch touch = Input.touches[0];			
			   
			   switch(touch.phase)
			   {
				
				case TouchPhase.Began:
				
				   startPos = touch.position;
				
				break;
				
					
				case TouchPhase.Moved:
				
			     // The offset is taken from the touch's start, not from the last frame, so a
			     // finger held 180 px right of its start adds 2 degrees every frame. Mathf.Sign(0)
			     // is 1, so a finger that has not moved still sets right.
			     if(Mathf.Sign(touch.position.x - startPos.x)>0)
					{
						
						x += ((touch.position.x - startPos.x)/90f);
						
						right = true;
						
						left = false;
					}
			     else if(Mathf.Sign(touch.position.x - startPos.x)<0)
					{
						
						 x += ((touch.position.x - startPos.x)/90f);
						
						left = true;
						
						right = false;
					}
					
				 if(Mathf.Sign(touch.position.y - startPos.y)>0)
					{
						
					 	y -= ((touch.position.y - startPos.y)/90f);
						
						upperRight = true;
						
						upperLeft = false;	
					}
			     else if(Mathf.Sign(touch.position.y - startPos.y)<0)
					{
						
				        y -= ((touch.position.y - startPos.y)/90f);
						
						upperLeft = true;
						
						upperRight = false;	
					}
				
				  break;
				
				case TouchPhase.Ended:
				
				  break;
			   }
		    }     
	     }
		
	}
	
	void LateUpdate () 
	{
		
	 if(!menu.isQuit)
	   {
	
	    if (target) 
		{
			// The flags persist after the touch ends, so yaw keeps drifting: +0.7 per frame after
			// a rightward drag, -0.7 after a leftward one, and -0.3 before any drag.
			if(right)
		  	    x+=0.7f;
			
			else if(left)
			    x-=0.7f;
			
			else
				x-=0.3f;
				
			distanceCurrent -= Input.GetAxis("Mouse ScrollWheel")*scrollSpeed;
			
			if(Input.touchCount >1)
	   	    {
	   
		      Touch touch1 = Input.GetTouch(0);
		      Touch touch2 = Input.GetTouch(1);
		   
		      Vector2 currentTouchPositionDiff = touch1.position - touch2.position;
	          // Last frame's positions are rebuilt by subtracting deltaPosition. A finger spread
	          // growing from 200 to 220 px gives a pinchValue of 10, which brings the camera 10
	          // units closer before the clamp.
	          Vector2 previousTouchPositionDiff = (touch1.position - touch1.deltaPosition) - (touch2.position - touch2.deltaPosition);
		   
		      float pinchValue =  (currentTouchPositionDiff.magnitude - previousTouchPositionDiff.magnitude)/2.0f;
	
		      distanceCurrent -=pinchValue; 
		
	   		}
			
			distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin,distanceMax);
		
			y = ClampAngle(y, yMinLimit, yMaxLimit);
		
		    Quaternion rotation = Quaternion.Euler(y, x , 0);
		
			// The camera sits distanceCurrent units behind target along the rotated -z axis.
			Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distanceCurrent) + target.position;
		
			transform.rotation = rotation;
		
			transform.position = position;
		}
	  }
	}
	
	/// <summary>
	/// Wraps the angle by at most one turn and then clamps it. For example, -370 becomes -10, which
	/// lies within -40..80.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) 
	{
		
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
	 public void calibrateAccelerometer()
	{
    Vector3 accel = iPhoneInput.acceleration;
    // The inverse of the rotation from (0,0,-1) to the resting acceleration makes getAccelerometer
    // report that resting tilt as pointing along -z.
    Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accel);
    Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1.0f, 1.0f, 1.0f));
    calibrationMatrix = matrix.inverse;
	}
	
	public Vector3 getAccelerometer(Vector3 accelerator)
	{
    Vector3 accel = calibrationMatrix.MultiplyVector(accelerator);
    return accel;
	}
	
}
