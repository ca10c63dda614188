/*
 * Drives the enemy waves of a checkpoint-based level. There are eleven checkpoints, each with its
 * own array of eight enemies; Update starts them in order, the first after two seconds of play and
 * each later one when waypoint.isNextPointActive is raised. Starting a checkpoint copies its
 * enemies into the shared enemyWaypoints slots, turns three of them on, saves progress to
 * PlayerPrefs and schedules repeating calls that bring in more enemies, play firing effects and
 * check whether the area is cleared. Each frame, every active enemy that can see the main camera
 * drains player health. When every slot is destroyed and no MiniTank remains, AllEnemyDestroy sets
 * isCheckPointsClear and ResetAll cancels the schedules.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CharacterEnemyAI  : MonoBehaviour
{
	/// <summary>
	/// Exclusive upper bound on the slots EnemyActive may switch on. It starts at 4, so the first
	/// call adds slot 3 to the three slots a checkpoint turns on itself, and ResetAll puts it back
	/// to 4.
	/// </summary>
	private int nextEnemyActive = 4;
	int NUMBER_OF_CHARACTER_ENEMY = 8;
	/// <summary>
	/// One done-flag per checkpoint, sized from the static count, which is set before any instance
	/// field initializer runs.
	/// </summary>
	bool[] isEnemyActive = new bool[NUMBER_OF_CHECKPOINTS];
	[NonSerialized]
	static int NUMBER_OF_CHECKPOINTS = 11;
	[NonSerialized]
	public static bool isCheckPointsClear;
	public PlayerRotation SPlayerRotation;
	public GameObject[] miniTankArray;
	
	public GameObject [] firstWaypointEnemyArray;
	public GameObject [] secondWaypointEnemyArray;
	public GameObject [] thirdWaypointEnemyArray;
	public GameObject [] forthWaypointEnemyArray;
	public GameObject [] fifthWaypointEnemyArray;
	public GameObject [] sixthWaypointEnemyArray;
	public GameObject [] seventhWaypointEnemyArray;
	public GameObject [] eighthWaypointEnemyArray;
	public GameObject [] ninthWaypointEnemyArray;
	public GameObject [] tenthWaypointEnemyArray;
	public GameObject [] eleventhWaypointEnemyArray;
	
	/// <summary>
	/// Enemies of the checkpoint now running. Destroyed enemies compare equal to null through
	/// Unity's equality, which is how AllEnemyDestroy and the loops tell they are gone.
	/// </summary>
	GameObject [] enemyWaypoints = new GameObject[8];
	public GameObject SparkPrefab;
	public PlayerProperties playerObject; 
	Texture texPlayerBlood;
	int animationPlayTimeCount;
	int animationStopTime = 4;
	bool isAnimationStop;
	public RaycastHit hit;
	
	/// <summary>
	/// Carries the chosen mini tank index across the three-second Invoke delay to OnMiniTankActive.
	/// </summary>
	int tankActiveIndex;
	
	public  void StartApptInitialize()
	{
		StartAppWrapper.loadAd ();
	}
	
	/// <summary>
	/// Shows the ad already loaded, then at once starts loading the next one.
	/// </summary>
	public  void ShowStartApp()
	{
		StartAppWrapper.showAd ();
		StartAppWrapper.loadAd ();
	}
	
	public  void Start () 
	{
		// Removes one leftover spark effect clone, found by name.
		if (GameObject.Find ("Sparks(Clone)"))
			Destroy (GameObject.Find ("Sparks(Clone)"));
	
		// loadLevel holds the index of the last checkpoint started, so resuming replays that
		// checkpoint. Example: a stored 3 becomes 2, flags 0 to 2 are set and 3 to 10 cleared, and
		// the next raised isNextPointActive starts checkpoint 3.
		int level = PlayerPrefs.GetInt ("loadLevel", 0);
		
		if (level > 0)
		{
			level -= 1;
			
			isCheckPointsClear = true;
			
			// Marking the first checkpoint done stops Update from starting it after two seconds.
			isEnemyActive [0] = true;
		} 
		else 
		{
			isEnemyActive [0] = false;
		}
		
		for(int i = 0; i < NUMBER_OF_CHECKPOINTS; i++)
		{   
			// Flag 0 is left as set above.
			if(i != 0 && i <= level)
			{
				 isEnemyActive [i] = true;
			}
			else if(i != 0)
			{
				 isEnemyActive[i] = false;
			}
		}
		
		StartApptInitialize ();
	}
	
	public  void Update () 
	{
		// menu.isPlay and the pause flag belong to other scripts; no wave logic runs before play
		// begins or while paused.
		if (menu.isPlay && !SPlayerRotation.isPause) 
		{
			// Time.time counts from game start, not scene load, so after a reload this test can
			// pass at once.
			if (!isEnemyActive [0] && Time.time > 2)
			{
				OnFirstPointsEnemyActive ();
			}
			
			// Each later checkpoint needs isNextPointActive, and its handler clears that flag. So
			// each raise of the flag starts at most one checkpoint: the lowest index not yet done.
			if (waypoint.isNextPointActive  && !isEnemyActive [1]) 
			{
				OnSecondPointsEnemyActive ();
			}
			
			// Checkpoints 2 to 9 also queue a mini tank three seconds later. Checkpoint 8 uses
			// index 7, skipping 6, and checkpoint 10 queues none.
			if (waypoint.isNextPointActive && !isEnemyActive [2]) 
			{
				OnMiniTankActiveIndex (0);
				
				OnThirdPointsEnemyActive ();
			}
			
			if (waypoint.isNextPointActive && !isEnemyActive [3]) 
			{
				OnMiniTankActiveIndex (1);
				
				OnForthPointsEnemyActive ();
								
				// Checkpoints 3, 5, 8 and 10 also show an ad.
				ShowStartApp ();
			}
			
			if (waypoint.isNextPointActive && !isEnemyActive [4]) 
			{
				OnMiniTankActiveIndex (2);
				
				OnFifthPointsEnemyActive ();
			}
			if (waypoint.isNextPointActive && !isEnemyActive [5])
			{
				OnMiniTankActiveIndex (3);
				
				OnSixthPointsEnemyActive ();
				
				ShowStartApp ();
			}
			
			if (waypoint.isNextPointActive && !isEnemyActive [6]) 
			{
				OnMiniTankActiveIndex (4);
				
				OnSeventhPointsEnemyActive ();
			}
			if (waypoint.isNextPointActive && !isEnemyActive [7])
			{
				OnMiniTankActiveIndex (5);
				
				OnEighthPointsEnemyActive ();
			}
			if (waypoint.isNextPointActive && !isEnemyActive [8]) 
			{
				OnMiniTankActiveIndex (7);
				
				OnNinthPointsEnemyActive ();
				
				ShowStartApp ();
			}
			if (waypoint.isNextPointActive && !isEnemyActive [9]) 
			{
				OnMiniTankActiveIndex (8);
				
				OnTenthPointsEnemyActive ();
			}
			if (waypoint.isNextPointActive && !isEnemyActive [10])
			{
				OnEleventhPointsEnemyActive ();
				
				ShowStartApp ();
			}
			
			// Runs every unpaused play frame, even before any checkpoint has filled the slots.
			OnFireEnemy ();
		}
		
		
		// While paused, each frame sets every filled slot back to its Default animation and hides
		// its effects. Each enemy needs children named Sparks and Flame, plus EnemyAudio when
		// sound is on; otherwise Find returns null and the next access throws.
		if (SPlayerRotation.isPause) 
		{    
			
			for(int i = 0; i < NUMBER_OF_CHARACTER_ENEMY; i++)
			{    
				if (enemyWaypoints[i] != null)
				{
			
					enemyWaypoints[i].animation.Play ("Default");
			        
					Transform flame = enemyWaypoints [i].transform.Find ("Sparks");
					Transform light = enemyWaypoints [i].transform.Find ("Flame");
					 
					flame.gameObject.SetActive (false);
					light.gameObject.SetActive (false);
				  
					if (PlayerPrefs.GetString ("SoundOn") == "True")
					{
						Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
						
						enemyAudio.gameObject.SetActive (false);
					}
				}   
			}  
			
		}
	}
	
	/// <summary>
	/// Repeating step that brings enemies in gradually. Each call switches on any filled but
	/// inactive slot below nextEnemyActive, plays Fire, then raises the bound. From 4, the calls
	/// with 4, 5, 6 and 7 reach slots 3 to 6, and the call with 8 cancels the repeat but still
	/// reaches slot 7. A slot switched off elsewhere is switched back on. While paused a call does
	/// nothing and the bound does not grow.
	/// </summary>
	public  void EnemyActive ()
	{   
		if (!SPlayerRotation.isPause)
		{   
			if (nextEnemyActive >= NUMBER_OF_CHARACTER_ENEMY)
				CancelInvoke ("EnemyActive");
		
			for (int i=0;i<nextEnemyActive;i++) 
			{
				if (enemyWaypoints [i] == null) 
				{
					continue;
				}
				
				if (enemyWaypoints [i].gameObject.activeSelf)
				{
					continue;
				}
				
				enemyWaypoints [i].SetActive (true);
				enemyWaypoints [i].animation.Play ("Fire");
			}
			
			nextEnemyActive++;
		}
	}
	
	/// <summary>
	/// Each active enemy casts a ray from one unit above its origin toward the main camera. If the
	/// first thing hit is tagged Player, health drops by 0.02, once per frame for each such enemy,
	/// so three enemies at 60 frames a second take 3.6 health a second. At zero or below, the hit
	/// object is switched off.
	/// </summary>
	public  void OnFireEnemy ()
	{
		if (!SPlayerRotation.isPause) 
		{
			Vector3 fwd  = new Vector3 ();
			
			for ( int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
			{
				if (enemyWaypoints [i] == null) 
				{
					continue;
				}
				
				if (!enemyWaypoints [i].activeSelf) 
				{
					continue;
				}
				
				fwd = Camera.main.transform.position - enemyWaypoints [i].transform.position;
				
				if (Physics.Raycast (enemyWaypoints [i].transform.position + new Vector3 (0, 1, 0), fwd, out hit)) 
				{
					Vector3 playerDirection = hit.point - enemyWaypoints [i].transform.position; 
					
					Vector3 dir = Vector3.Reflect (playerDirection, hit.normal);
					
					// Drawn only for debugging in the editor.
					Debug.DrawLine (enemyWaypoints [i].transform.position, hit.point, Color.red);
					
					if (hit.collider.tag == "Player") 
					{
						playerObject.playerHealth = playerObject.playerHealth - 0.02f;
						
						if (playerObject.playerHealth <= 0)
							hit.collider.gameObject.SetActive (false);
					} 
				}
			}	
		}
	}
	
	/// <summary>
	/// Repeats every two seconds (three for checkpoint 1) from one second on. It picks one slot at
	/// random and, if that slot is filled and even-numbered, plays FireSitting. It then restarts
	/// the spark burst: spark runs every 0.3 s from 0.1 s until StopEffects cancels it. Example,
	/// first checkpoint: start at 1 s, sparks at 1.1, 1.4 and 1.7 s, stop at 2 s.
	/// </summary>
	public  void StartEffects () 
	{
		int randomNumber = UnityEngine.Random.Range (0, NUMBER_OF_CHARACTER_ENEMY);
		
		// The pending burst is cancelled even while paused, but a new one is scheduled only when
		// not paused.
		CancelInvoke ("spark");
		
		
		if (!SPlayerRotation.isPause) 
		{
			
			for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
			{
				if (enemyWaypoints [i] != null) 
				{
					if (randomNumber == i) 
					{
						if (i % 2 == 0) 
						{
							
							enemyWaypoints [i].animation.Play ("FireSitting");
							
							
						}
					}
				}
			}
			InvokeRepeating ("spark", 0.1f, 0.3F);
		}
	}
	
	public  void spark () 
	{
		// One random slot is chosen per call. The loop then repeats the fire effect on that slot
		// once for each filled, active slot, so with three active enemies the chosen one spawns
		// three spark objects at once. Nothing happens if the chosen slot is empty or inactive.
		int randomNumber = UnityEngine.Random.Range (0, NUMBER_OF_CHARACTER_ENEMY);
		
		if (!SPlayerRotation.isPause) 
		{
			
			for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
			{
				if (enemyWaypoints [i] == null) 
				{
					continue;
				}
				
				if (!enemyWaypoints [i].activeSelf) 
				{
					continue;
				}
				
				if (enemyWaypoints [randomNumber] == null)
				{
					continue;
				}
				
				if (!enemyWaypoints [randomNumber].activeSelf) 
				{
					continue;
				}
				
				enemyWaypoints [randomNumber].animation.Play ("Fire");
				
				Transform flame = enemyWaypoints [randomNumber].transform.Find ("Sparks");
				Transform light = enemyWaypoints [randomNumber].gameObject.transform.Find ("Flame");
				
				// Unit vector from the enemy fire point to this enemy's Sparks child. Negated
				// below, it sends the spark toward the fire point at 60 units per second.
				Vector3 position = (flame.gameObject.transform.position - SPlayerRotation.enemyFirePos.gameObject.transform.position).normalized;
				
				// SparkPrefab needs a Rigidbody, since its velocity is set below; each clone is
				// destroyed after 0.7 s.
				GameObject sparkEffect = (GameObject)Instantiate (SparkPrefab, light.gameObject.transform.position, light.gameObject.transform.rotation);
				
				if (PlayerPrefs.GetString ("SoundOn") == "True")
				{
					Transform enemyAudio = enemyWaypoints [randomNumber].transform.Find ("EnemyAudio");
					
					enemyAudio.gameObject.SetActive (true);
				}
				light.gameObject.SetActive (true);
				
				sparkEffect.rigidbody.velocity = -position * 60; 
				
				Destroy (sparkEffect, 0.7f);
			}
		}
	}
	
	/// <summary>
	/// Runs every two seconds (four for checkpoint 1) from two seconds on. It hides Flame, Sparks
	/// and EnemyAudio on every filled slot, active or not, and cancels spark. Each enemy needs all
	/// three children.
	/// </summary>
	public void StopEffects () 
	{
		if (!SPlayerRotation.isPause) 
		{
			for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
			{
				if (enemyWaypoints [i] != null) 
				{
					Transform flame = enemyWaypoints [i].transform.Find ("Sparks");
					Transform light = enemyWaypoints [i].transform.Find ("Flame");  
					
					light.gameObject.SetActive (false);
					flame.gameObject.SetActive (false);
					
					Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
					
					enemyAudio.gameObject.SetActive (false);
					
					CancelInvoke ("spark");
				}
			}
		}
	}
	
	/// <summary>
	/// Polled once a second. The area counts as cleared only when all eight slots are destroyed and
	/// GameObject.Find sees no active object named MiniTank. A slot that is merely inactive keeps
	/// the area open.
	/// </summary>
	public void AllEnemyDestroy () 
	{
		if (enemyWaypoints [0] == null &&
			enemyWaypoints [1] == null &&
			enemyWaypoints [2] == null &&
			enemyWaypoints [3] == null &&
			enemyWaypoints [4] == null &&
			enemyWaypoints [5] == null &&
			enemyWaypoints [6] == null &&
			enemyWaypoints [7] == null &&
			GameObject.Find ("MiniTank") == null)
		{
			isCheckPointsClear = true;
			
			ResetAll ();
		}
	}
	
	/// <summary>
	/// All checkpoint handlers follow one pattern. Each copies eight enemies from its array, which
	/// needs at least eight entries, and switches on slots 0 to 2 playing Fire, muting their
	/// EnemyAudio when SoundOn is "False". It then sets the done-flag, stores loadLevel as the
	/// checkpoint index, raises unlockedLevels to that index if lower, saves, and starts the
	/// repeating calls. This first one does not clear isNextPointActive.
	/// </summary>
	public  void OnFirstPointsEnemyActive () 
	{
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = firstWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[0]= true;
		
		PlayerPrefs.SetInt("loadLevel",0);
		
		if (PlayerPrefs.GetInt ("unlockedLevels",0) < 0)
			PlayerPrefs.SetInt("unlockedLevels",0);
		
		PlayerPrefs.Save();
	
		// EnemyActive starts after 7 s and repeats every 6 s; later checkpoints wait 8, 9 or 12 s.
		// Only ResetAll cancels these schedules, so if a checkpoint starts before the previous
		// area is cleared, the new schedules run alongside the old ones.
		InvokeRepeating ("EnemyActive",7,6);

		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	
	public  void OnSecondPointsEnemyActive () 
	{   
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = secondWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[1]= true;
		
		PlayerPrefs.SetInt("loadLevel",1);

		if(PlayerPrefs.GetInt("unlockedLevels",0) < 1)
		PlayerPrefs.SetInt("unlockedLevels",1 );
		PlayerPrefs.Save();
		
		// Clearing the flag stops the later checks in the same Update from starting more
		// checkpoints.
		waypoint.isNextPointActive = false;
		
		InvokeRepeating ("EnemyActive",7,6);
		// This checkpoint has its own effect cycle: start every 3 s and stop every 4 s, so bursts
		// drift in and out of step.
		InvokeRepeating ("StartEffects", 1, 3);
		InvokeRepeating ("StopEffects", 2, 4);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	public  void OnThirdPointsEnemyActive () 
	{     
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = thirdWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[2]= true;
		
		PlayerPrefs.SetInt("loadLevel",2);

		if(PlayerPrefs.GetInt("unlockedLevels",0) < 2)
		PlayerPrefs.SetInt("unlockedLevels",2 );
		PlayerPrefs.Save();
	
		waypoint.isNextPointActive = false;
		InvokeRepeating ("EnemyActive",7,6);

		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	public  void OnForthPointsEnemyActive () 
	{
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = forthWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[3]= true;
		
		PlayerPrefs.SetInt("loadLevel",3);
		if(PlayerPrefs.GetInt("unlockedLevels",0) < 3)
		PlayerPrefs.SetInt("unlockedLevels",3 );
		PlayerPrefs.Save();
		
		waypoint.isNextPointActive = false;
		
		InvokeRepeating ("EnemyActive",7,6);

		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	public  void OnFifthPointsEnemyActive () 
	{
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = fifthWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[4]= true;
		
		PlayerPrefs.SetInt("loadLevel",4);
		if(PlayerPrefs.GetInt("unlockedLevels",0) < 4)
		PlayerPrefs.SetInt("unlockedLevels",4 );
		PlayerPrefs.Save();
		
		waypoint.isNextPointActive = false;
		
		InvokeRepeating ("EnemyActive",7,6);

		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	public  void OnSixthPointsEnemyActive () 
	{
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = sixthWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[5]= true;
		
		PlayerPrefs.SetInt("loadLevel",5);
		if(PlayerPrefs.GetInt("unlockedLevels",0) < 5)
		PlayerPrefs.SetInt("unlockedLevels",5 );
		PlayerPrefs.Save();
		
		waypoint.isNextPointActive = false;
		
		InvokeRepeating ("EnemyActive",8,6);
		
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	public  void OnSeventhPointsEnemyActive () 
	{
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = seventhWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[6]= true;
		
		PlayerPrefs.SetInt("loadLevel",6);
		if(PlayerPrefs.GetInt("unlockedLevels",0) < 6)
		PlayerPrefs.SetInt("unlockedLevels",6 );
		PlayerPrefs.Save();
		
		waypoint.isNextPointActive = false;
		
		
		InvokeRepeating ("EnemyActive",8,6);

		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	public  void OnEighthPointsEnemyActive () 
	{
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = eighthWaypointEnemyArray[i];
		}
		
		// Unlike the others, this checkpoint does not mute EnemyAudio when sound is off.
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[7]= true;
		
		PlayerPrefs.SetInt("loadLevel",7);
		if(PlayerPrefs.GetInt("unlockedLevels",0) < 7)
		PlayerPrefs.SetInt("unlockedLevels",7 );
		PlayerPrefs.Save();
		
		waypoint.isNextPointActive = false;
		
		InvokeRepeating ("EnemyActive",12,6);
		
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	public  void OnNinthPointsEnemyActive () 
	{   
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = ninthWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[8]= true;
		
		PlayerPrefs.SetInt("loadLevel",8);
		if(PlayerPrefs.GetInt("unlockedLevels",0) < 8)
		PlayerPrefs.SetInt("unlockedLevels",8 );
		PlayerPrefs.Save();
		
		waypoint.isNextPointActive = false;
		
		InvokeRepeating ("EnemyActive",9,6);
		
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	public  void OnTenthPointsEnemyActive () 
	{
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = tenthWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
		
		isEnemyActive[9]= true;
		
		PlayerPrefs.SetInt("loadLevel",9);
		if(PlayerPrefs.GetInt("unlockedLevels",0) < 9)
		PlayerPrefs.SetInt("unlockedLevels",9 );
		PlayerPrefs.Save();
		
		waypoint.isNextPointActive = false;
		
		InvokeRepeating ("EnemyActive",8,6);
		
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	public  void OnEleventhPointsEnemyActive () 
	{
		for (int i=0;i<NUMBER_OF_CHARACTER_ENEMY;i++) 
		{
			enemyWaypoints[i] = eleventhWaypointEnemyArray[i];
		}
		
		for (int i=0;i<3;i++) 
		{
			enemyWaypoints[i].SetActive (true);
			
			if (PlayerPrefs.GetString ("SoundOn") == "False") {
				Transform enemyAudio = enemyWaypoints [i].transform.Find ("EnemyAudio");
				
				enemyAudio.gameObject.SetActive (false);
			}
			enemyWaypoints[i].animation.Play ("Fire");
		}
	
		isEnemyActive[10]= true;
		
		PlayerPrefs.SetInt("loadLevel",10);
		if(PlayerPrefs.GetInt("unlockedLevels",0) < 10)
		PlayerPrefs.SetInt("unlockedLevels",10 );
		PlayerPrefs.Save();
		
		waypoint.isNextPointActive = false;
		
		InvokeRepeating ("EnemyActive",9,6);
		
		InvokeRepeating ("StartEffects", 1, 2);
		InvokeRepeating ("StopEffects", 2, 2);
		InvokeRepeating ("AllEnemyDestroy", 0, 1);
	}
	
	
	/// <summary>
	/// Stores the index and queues OnMiniTankActive three seconds later only when the index lies
	/// inside miniTankArray; otherwise nothing happens. Because the index sits in one field, a
	/// second call within the delay makes both pending calls use the newer index.
	/// </summary>
	public  void OnMiniTankActiveIndex (int miniTankActiveIndex)
	{
		for (int i=0;i<miniTankArray.Length;i++) 
		{
			if (miniTankActiveIndex == i) 
			{
				tankActiveIndex = i;
				
				Invoke ("OnMiniTankActive", 3);
			
				break;
			}
		}
	
	}
	
	public  void OnMiniTankActive ()
	{
		miniTankArray[tankActiveIndex].SetActive (true);	
	}
	
	/// <summary>
	/// Returns to the between-checkpoint state: restores the EnemyActive bound and cancels every
	/// repeating call. The enemy slots and done-flags are left as they are.
	/// </summary>
	public  void ResetAll ()
	{
		nextEnemyActive = 4;
		
		CancelInvoke ("EnemyActive");
	
		CancelInvoke ("StartEffects");
		CancelInvoke ("StopEffects");
		CancelInvoke ("AllEnemyDestroy");
		CancelInvoke ("spark");
	}
}
