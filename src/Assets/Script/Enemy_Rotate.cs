/*
 * Each frame, while menu.isPlay is set, turns this object gradually toward the main camera about
 * the vertical axis only.
 */
using UnityEngine;

public class EnemyRotation : MonoBehaviour {
	

private Vector3 targetDir;
public int enemyPower = 2;

	void Update (){
	
		
			EnemyRotate();
		
		
	}	
	
	 public void EnemyRotate()
	{
		
		if(menu.isPlay)
		{
	       
	    Vector3 lookAngles = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("Main Camera").transform.position- transform.position),2*Time.deltaTime).eulerAngles;
		
		// Zeroing pitch and roll leaves only yaw, so the object stays upright.
		lookAngles.x = 0;
		
		lookAngles.z = 0;

		transform.rotation = Quaternion.Euler(lookAngles);
		
		targetDir = GameObject.Find("Main Camera").transform.position- transform.position;

		}
	
	}
		
}
