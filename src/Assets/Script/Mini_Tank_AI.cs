/*
 * Swings this tank's yaw each unpaused frame along the direction between the object named
 * PlayerSpawn and itself, and fires bullets in bursts. Update turns the tank and then calls
 * BulletFire. BulletFire spaces shots by fireRate using nextFire, and after a burst it sets
 * stopMiniTankFireing so Update skips firing for a few seconds. isMachineFire gates the enemy
 * sound.
 */
using UnityEngine;

public class MiniTankAI : MonoBehaviour {
	

private float  nextFire;

public Transform bullet ;
	
public Transform bulletPosition;
	
public AudioClip enemyAudio;

private float fireRate = 0.2f;

private float bulletSpeed = 70;
	
private int stopMiniTankFireing ;
	
private int countBullets;

private bool isMachineFire = false;

public PlayerRotation SPlayerRotation;

// Update is called once per frame

void Update () {

	   if(!SPlayerRotation.isPause)
	   {  
		    if(isMachineFire && !audio.isPlaying && PlayerPrefs.GetString("SoundOn")=="True")
		     {

			    audio.clip = enemyAudio;
	       
	            audio.Play();
		     
			    isMachineFire = true;
		     }


            if(GameObject.Find("PlayerSpawn")==null) return ;
		
	        Vector3 playersTransform = GameObject.Find("PlayerSpawn").transform.position;                                       
		
	        // Slerp moves only the fraction 2*deltaTime of the way per frame, about 4% at 50 fps,
	        // so the turn is gradual.
	        Vector3 targetDir = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(transform.position- playersTransform),2*Time.deltaTime).eulerAngles;
		
		    // Only yaw survives: pitch is pinned at 270 and roll at 0.
		    targetDir.x = 270;
		
		    targetDir.z = 0;

		    transform.rotation = Quaternion.Euler(targetDir);
		
		   if(!(Time.time <= stopMiniTankFireing))
		     Invoke("BulletFire",0);
	    }
	
}


	public void BulletFire()
	{

		if(Time.time > nextFire)
		{	
	      	isMachineFire=true;
			
          Transform fireBullet = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
		      
		      fireBullet.rigidbody.velocity = transform.TransformDirection(new Vector3(0,bulletSpeed,0));
		     
		      Physics.IgnoreCollision(fireBullet.collider , collider);
		     
		      Destroy(fireBullet.gameObject,0.5f);
		     
		      nextFire = Time.time + fireRate;
		      
		      countBullets ++;
		     
		      // The fifteenth shot ends a burst. At Time.time 10.4 the pause runs until (int)13.4
		      // = 13, so the int truncation shortens it to about 2.6 seconds.
		      if(countBullets>14)
		       {	
			      countBullets = 0;
			
			      stopMiniTankFireing = (int)(3 + Time.time);

                  isMachineFire=false;
		    
            	} 
        }
	}
}
