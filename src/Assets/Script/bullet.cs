/*
 * On any collision, hides the hit object and v, then spawns prefebExplosion here and destroys it
 * three seconds later; both tag branches take these same steps.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
public  Transform v;
public GameObject prefebExplosion;

void Update()
{

}

void OnCollisionEnter(Collision collision)
{
if(collision.gameObject.tag=="Container")
{
   collision.gameObject.SetActive(false);
   v.gameObject.SetActive(false);

GameObject bombExplosion1 = Instantiate(prefebExplosion,transform.position,transform.rotation) as GameObject;

	 Destroy (bombExplosion1,3);
}

else
{
              collision.gameObject.SetActive(false);  
              v.gameObject.SetActive(false);

		GameObject bombExplosion = Instantiate(prefebExplosion,transform.position,transform.rotation) as GameObject;

			 Destroy (bombExplosion,3);
}
}



}
