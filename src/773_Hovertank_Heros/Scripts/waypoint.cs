/*
 * Glides the object along points at speed units a second, starting from the point saved as
 * loadLevel; it moves only while CharacterEnemyAI.isCheckPointsClear holds, and reaching a point
 * clears that flag and sets isNextPointActive.
 */
using System;
using UnityEngine;

public class waypoint : MonoBehaviour
{
	public static bool isNextPointActive;
	public Transform[] points;
	public float speed = 10;
	int nextPoint = 1;
	
	public void Start ()
	{
		int level = PlayerPrefs.GetInt ("loadLevel", 0);
		
		if (level > 0)
			nextPoint = level;
		
		// For example, loadLevel 3 starts at points[2] and heads for points[3].
		transform.position = points [nextPoint - 1].position;
	}
	
	public void Update ()
	{
		if (CharacterEnemyAI.isCheckPointsClear && nextPoint < points.Length)
		{
			Vector3 toPoint = points [nextPoint].position - transform.position;
			
			if (toPoint.magnitude <= speed * Time.deltaTime)
			{
				transform.position = points [nextPoint].position;
				
				CharacterEnemyAI.isCheckPointsClear = false;
				
				isNextPointActive = true;
				
				nextPoint++;
			}
			else
				transform.position = transform.position + toPoint.normalized * speed * Time.deltaTime;
		}
	}
}
