/*
 * Takes 7 off the linked player's health on each collision with anything tagged Player.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MIniTanksBulletCollision  : MonoBehaviour
{
	public PlayerProperties playerObject;
	
	
	public  void OnCollisionEnter (Collision other) 
	{
		if (other.gameObject.tag == "Player")
		playerObject.playerHealth = playerObject.playerHealth - 7;
	}
	
}
