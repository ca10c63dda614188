/*
 * Turns this object from drag input while the game is not paused. In two-axis mode, left-button
 * mouse drags, or touch drags when isMobile is set, count only inside the left 80% of the screen.
 * They add to yaw and pitch angles, which are clamped and applied on top of the rotation the
 * object had at Start. The single-axis modes follow the mouse axes with no button or area check.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MouseLock  : MonoBehaviour
{
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 0.5F;
	public float sensitivityY = 0.5F;
	public float minimumX = -360;
	public float maximumX = 360;
	public float minimumY = -20;
	public float maximumY = 20;
	public float rotationX = 0;
	public float rotationY = 0;
	public Quaternion originalRotation;
    public PlayerRotation SPlayerRotation;
    
    float mousXValue;
	float mousYValue;
	
	Quaternion xQuaternion;
	Quaternion yQuaternion;
	
	bool isMobile;
	Rect rectRotate;

	public  void Start () 
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		
		// Captured once and used for every later rotation, so yaw and pitch are absolute offsets
		// from it rather than per-frame turns.
		originalRotation = transform.localRotation;
		// Screen pixels with the origin at bottom left, as Input.mousePosition uses; on a
		// 1280-wide screen x runs from 0 to 1024. Screen size is read once, so a later resize does
		// not move the area.
		rectRotate = new Rect (0,0,Screen.width - (Screen.width *0.2f),Screen.height);
	}

	public  void Update () 
	{
		if (!SPlayerRotation.isPause) 
		{
			// Sniper mode lowers both sensitivities to 0.3; nothing in this class sets them back.
			if (PlayerRotation.isSnipper) 
			{
				sensitivityX = 0.3f;
				sensitivityY = 0.3f;
			}
			
			if (axes == RotationAxes.MouseXAndY) 
			{
				
				if(isMobile)
				{
					int count = Input.touchCount;
				
					for ( int i = 0; i < count; i ++ ) 
					{
						Touch touch = Input.GetTouch(i);
					
						if(touch.phase == TouchPhase.Moved && rectRotate.Contains(touch.position))
						{
							mousXValue = touch.deltaPosition.x;
							mousYValue = touch.deltaPosition.y;
							
							rotationX += mousXValue  * sensitivityX;
							rotationY += mousYValue * sensitivityY;
				
							rotationX = ClampAngle (rotationX, minimumX, maximumX);
							rotationY = ClampAngle (rotationY, minimumY, maximumY);
							
							xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
							yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);

							// Yaw about the original up axis is applied before pitch, so pitch
							// turns about the already-yawed side axis.
							transform.localRotation = originalRotation * xQuaternion * yQuaternion;
						}
					}
				}
				else
				{
					if(rectRotate.Contains(Input.mousePosition) && Input.GetMouseButton (0))
					{ 
						mousXValue = Input.GetAxis("Mouse X");
						mousYValue = Input.GetAxis("Mouse Y");
					
						rotationX += mousXValue  * sensitivityX;
						rotationY += mousYValue * sensitivityY;
				
						rotationX = ClampAngle (rotationX, minimumX, maximumX);
						rotationY = ClampAngle (rotationY, minimumY, maximumY);
						
						xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
						yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);

						transform.localRotation = originalRotation * xQuaternion * yQuaternion;
					}
				}
			} 
			else if (axes == RotationAxes.MouseX) 
			{
					rotationX += Input.GetAxis("Mouse X") * sensitivityX;
					
					rotationX = ClampAngle (rotationX, minimumX, maximumX);
					xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
					transform.localRotation = originalRotation * xQuaternion;
			} 
			else 
			{
					rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
					
					rotationY = ClampAngle (rotationY, minimumY, maximumY);
		
					yQuaternion = Quaternion.AngleAxis (-rotationY, Vector3.right);
					transform.localRotation = originalRotation * yQuaternion;
			}
		}
	}
	
	/// <summary>
	/// Wraps the angle by at most one turn, then clamps it. With limits -20 to 20, 370 becomes 10
	/// and stays 10, while -25 is not wrapped and clamps to -20.
	/// </summary>
	public  float ClampAngle (float angle , float min ,float max ) 
	{
		if (angle < -360)
			angle += 360;
			
		if (angle > 360)
			angle -= 360;
			
		return Mathf.Clamp (angle, min, max);
	}
}
