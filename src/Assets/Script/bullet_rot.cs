using UnityEngine;

public class EnemyBulletRotate : MonoBehaviour {

public GameObject target ;

public float speed ;

// Use this for initialization

void Start () {
	
	  target = GameObject.Find("EnemyFirePos");
		
}

// Update is called once per frame
void Update () {
	
	Vector3 difference = target.transform.position - transform.position ;
	
	float step = speed * Time.deltaTime;

	Vector3 newDir = Vector3.RotateTowards(transform.forward,difference,step,0.0f);

	transform.rotation =  Quaternion.LookRotation(newDir); 
	
}
}
