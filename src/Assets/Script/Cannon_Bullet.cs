/*
 * Each frame pushes the rigidbody along its local forward axis with bulletspeed force.
 */
using UnityEngine;

public class CannonBullet : MonoBehaviour {
	
	public  int bulletspeed ;
	
	public Transform bullet ;
	
	void  Update (){
			
		        rigidbody.AddForce( transform.TransformDirection(new Vector3(0,0,bulletspeed)));
		
	}
}
