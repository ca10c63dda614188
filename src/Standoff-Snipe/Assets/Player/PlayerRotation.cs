/*
 * Runs the player side of a first-person shooter: an immediate-mode GUI HUD, three weapons (TT
 * gun, machine gun and rocket launcher), hit detection, and the pause and game-over screens. Each
 * frame, OnGUI reads touches, mouse and keys, sets SelWeapon and calls changeWeapon so only that
 * weapon model shows. It then starts the CameraJerk coroutine to fire. CameraJerk spends
 * ammunition, plays animation and sound, starts checkHit to raycast from the screen centre, and
 * calls ReloadWeapon when a magazine runs out. Health, weapon models and their animations live on
 * the shared PlayerProperties component, which Start loads before the HUD first reads it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]
public class PlayerRotation : MonoBehaviour
{
	
	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	
	public GameObject rlRocket;
	public GameObject prefebRLPartical;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlame;
	
	private GameObject prefebRL;
	public GameObject prefabExplosion;
	
	public GameObject enemyRegdollPrefab ;
	public GameObject enemyFirePos;
	
	Vector2 touchDeltaPosition;
	public object y;
	public object x;
			
	[System.NonSerialized]
	public static float rotationSpeed = 130f;
	public float speed = 0.8f;
	public int enemyPower = 2;

	/// <summary>
	/// Rounds left in the machine gun's magazine. ReloadWeapon refills it to 30 and takes 30 from
	/// countReload, the reserve shown after the slash in the HUD.
	/// </summary>
	public int playerGunBurst = 30;
	/// <summary>
	/// Rounds in the TT gun's magazine. Reloads refill it to 8 without drawing on any reserve, so
	/// the HUD shows ∞ beside it.
	/// </summary>
	public int DplayerGunBurst = 8;
	/// <summary>
	/// Rockets loaded in the launcher. Each shot empties it and ReloadWeapon sets it back to 1,
	/// while counterRL counts the rockets left overall.
	/// </summary>
	public int rlGunBurst = 1;

	/// <summary>
	/// Whole-second time until which the machine gun is reloading. While Time.time has not passed
	/// it, firing, the scope button, and showing either gun through changeWeapon are blocked.
	/// </summary>
	public int timeReload;
	public int DtimeReload;
	/// <summary>
	/// Whole-second cooldown stamp shared by the TT gun, the rocket launcher and the empty-magazine
	/// click, so all of them rate-limit against the same value.
	/// </summary>
	public int DFireTime;
	public int countReload = 90;
	public int counterRL = 2;
	public RaycastHit hit ;
	
	public bool isLog ;
	
	/// <summary>
	/// Scope flag, set by the z key or the scope button. While it is true, OnGUI narrows the camera
	/// and draws the scope overlay instead of the crosshair.
	/// </summary>
	[System.NonSerialized] public static bool isSnipper ;
	public bool isPause ;
	public bool isRL ;
	
	public bool isReloadSec ;
	public bool isReloadDef ;
	public bool isReloadRL;
	
	[System.NonSerialized] public static bool isRocketFire ;
	public bool istexFire = true;
	public bool isAdsPause = true ;
	  
	public Texture snipper;
	
	public GUIText uiText;
    public PlayerProperties SPlayerProperties;
	
	public AudioClip ReloadSound;
	public AudioClip FireSound;
	public AudioClip TTFireSound;
	public AudioClip EmptyBurstSound;
	public AudioClip RLFireSound;
	
	public AudioClip woodSound;
	public AudioClip metalSound;
	
	
	public AnimationClip aniFire;
	public AnimationClip aniReload;
	public AnimationClip aniGetHit;
	float SW , SH ;
	public GUISkin guiSkin ;
	Texture texPause, texFire, texReload, texSnipper, texRL, texSecGun, texDifGun;
	Texture texStand, texSit, targetPointer, texDReload, clockBG, clockFG;
	Texture texResume, texRestart, texMenu, texBG;
	public float clockFGMaxWidth ;
	public float currentHealth ;
	
	object startTime ;
	
	int btnHealthX , btnHealthY , btnHealthWidth , btnHealthHeight ;
	public GameObject cameraPos ;
	public Vector3 cameraVec ;
	/// <summary>
	/// Values stored in SelWeapon. At game over Update sets SelWeapon to 0, which matches none of
	/// them, so changeWeapon leaves every weapon hidden.
	/// </summary>
	public int WEAPON_TT = 1 , WEAPON_GUN = 2 , WEAPON_RL = 3 ;
	public int SelWeapon = 1 ;
	
	Rect rectFire ;
	
	public CharacterController character;
	
	[System.NonSerialized]
	public static AndroidJavaClass pluginClassP;
	[System.NonSerialized]
	public static AndroidJavaObject jObjectP;
	
	public virtual void StartApptInitialize()	{
		StartAppWrapper.loadAd();       
    	}
	
	
	/// <summary>
	/// Shows the current StartAppWrapper ad, then starts loading the next one for a later call.
	/// </summary>
	public virtual void ShowStartApp()	{
	
				StartAppWrapper.showAd();    	
				StartAppWrapper.loadAd();    		
    	}

	/// <summary>
	/// Caches the screen size and scales every HUD rectangle and font from the screen height.
	/// loadResources has to run before clockFG.width is read here.
	/// </summary>
	public virtual void Start()	{
	
		SelWeapon = WEAPON_TT;
		SW = Screen.width ;
		SH = Screen.height ;
		
		// Hit area for the fire button, tested against Input.mousePosition, whose y counts from
		// the bottom of the screen. It therefore sits 0.1 of the height from the bottom, while the
		// button texture is drawn 0.7 of the height from the top in GUI coordinates.
		rectFire = new Rect(SW  - SH * 0.237f , SH - SH *0.9f ,SH * 0.216f , SH * 0.216f );
 
	    cameraVec = cameraPos.transform.position ;
		SPlayerProperties.loadPlayerProperties();
		
		loadResources();
		startTime = 10f ;
		
		clockFGMaxWidth = clockFG.width ;
		
		currentHealth = 100 ;
		
		// Health bar size and offset, e.g. a 720-pixel-high screen gives width 239, height 30 and
		// both offsets 14.
		btnHealthWidth =(int)(SH * 0.332f); 
		btnHealthHeight =(int)(SH * 0.043f);
		btnHealthX = (int)(SH * 0.020f);
		btnHealthY = (int)(SH * 0.020f);
		
		
		
		guiSkin.customStyles[0].fontSize = (int)(SH * 0.035f) ;
		guiSkin.customStyles[1].fontSize = (int)(SH * 0.055f) ;
		guiSkin.customStyles[2].fontSize = (int)(SW * 0.05f) ;
		
		StartApptInitialize();
		}
	
	
	
	
	/// <summary>
	/// Loads each HUD texture by name from a Resources folder. A name that is not found leaves that
	/// field null.
	/// </summary>
	public virtual void loadResources()	{
		texPause = (Texture)Resources.Load("texPause", typeof(Texture));
		
		texFire  =	(Texture) 	Resources.Load("texFire" , typeof(Texture));
		texReload =	(Texture) 	Resources.Load("texReload" , typeof(Texture));
		
		texSnipper =(Texture) Resources.Load("texSnipper" , typeof(Texture));
		
		texRL = (Texture )Resources.Load("texRL" , typeof(Texture));
		texSecGun =  (Texture )Resources.Load("texSecGun" , typeof(Texture));
		texDifGun =  (Texture )Resources.Load("texDifGun" , typeof(Texture));
		
		texStand = (Texture )Resources.Load("texStand" , typeof(Texture));
		texSit =  (Texture )Resources.Load("texSit" , typeof(Texture));
		
		targetPointer = (Texture )Resources.Load("targetPointer" , typeof(Texture));
		texDReload = (Texture )Resources.Load("texDReload" , typeof(Texture));
		
		clockBG = (Texture )Resources.Load("clockBG" , typeof(Texture));
		clockFG = (Texture )Resources.Load("clockFG" , typeof(Texture));
		texResume = (Texture )Resources.Load("texResume" , typeof(Texture)); 
		
		texRestart =  (Texture )Resources.Load("texRestart" , typeof(Texture)); 
		texMenu = (Texture )Resources.Load("texMenu" , typeof(Texture)); 
		texBG = (Texture )Resources.Load("texBG" , typeof(Texture)); 
		
		}
	
	
	/// <summary>
	/// Escape opens the pause menu. While health is zero or below, every frame hides all weapons
	/// and pauses.
	/// </summary>
	public virtual void Update()	{
		
		if(Input.GetKeyDown(KeyCode.Escape))
		isPause = true ;		
		
		if(!SPlayerProperties.GunMachine.animation.isPlaying && SelWeapon == WEAPON_GUN)	{
			float temp = character.transform.position.y;
			Vector3 tempPos = character.transform.position;
			tempPos.y = temp ;
			character.transform.position = tempPos ;
		}

		// GAME OVER 
		if(SPlayerProperties.playerHealth <= 0)	{
			SelWeapon = 0 ;
			changeWeapon();
			isPause = true ;
		}
		
	}
	
	
	/// <summary>
	/// Draws the crosshair while alive and unscoped, then the game-over screen, the HUD and fire
	/// handling when not paused, and the pause menu last so it covers the rest.
	/// </summary>
	public virtual void OnGUI()	{
		GUI.skin = guiSkin ;
		if(!(SPlayerProperties.playerHealth <= 0) && !isSnipper)
			GUI.DrawTexture(new Rect(SW /2 -  targetPointer.width /3.7f , SH/2 - targetPointer.height/3.4f  , targetPointer.width / 2 , targetPointer.height / 2 ) ,targetPointer) ;


		if(SPlayerProperties.playerHealth <= 0)	{
			GUI.DrawTexture(new Rect(0 , 0 , SW , SH ) ,texBG) ;
			GUI.Label(new Rect(SH *0.5f , SH * 0.25f , SH  * 0.5f, SH * 0.2f ), "Game Over" , guiSkin.customStyles[2]);
			// Restart shows the activity indicator, reloads scene 1 and shows an ad, while Menu
			// goes to scene 0.
			if(GUI.Button(new Rect(SW  * 0.36f, SH * 0.4f ,SH * 0.151f , SH * 0.196f) , texRestart ,guiSkin.customStyles[0])) {
				StartCoroutine(Load()) ;
				Application.LoadLevel(1);
				ShowStartApp();
			} 
			
			if(GUI.Button(new Rect(SW  * 0.6f, SH * 0.4f ,SH * 0.150f  , SH * 0.196f) , texMenu ,guiSkin.customStyles[0])) {
				StartCoroutine(Load()) ;
				Application.LoadLevel(0);
			} 
		}

		if(!isPause){	
		
		// Keeps the spawned helicopter's sound in step with the SoundOn preference, which is
		// stored as the string "True" or "False".
		if(GameObject.Find("Apache(Clone)") && !(GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource)) as AudioSource).enabled && PlayerPrefs.GetString("SoundOn") == "True" )
				(GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource)) as AudioSource).enabled = true;
			
			if(PlayerPrefs.GetString("SoundOn") == "False" && GameObject.Find("Apache(Clone)"))
				(GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource))as AudioSource).enabled = false;
						
			//----Health Code Start----
			float healthWidth ;
			// playerHealth runs on a 0–1000 scale and the bar is drawn at 1/1.23 of the frame
			// width. At exactly 1000 it uses currentHealth out of 100 instead (100 after Start or
			// a health pickup). With a 239-pixel frame, 500 health gives 500/1000*239/1.23 ≈ 97
			// pixels, and full health gives ≈ 194.
			if(SPlayerProperties.playerHealth == 1000 )
			healthWidth = currentHealth / 100 * btnHealthWidth / 1.23f;
			else	{
			currentHealth = SPlayerProperties.playerHealth ;
			healthWidth = currentHealth / 1000 * btnHealthWidth / 1.23f;
			}
			GUI.DrawTexture(new Rect(SH * 0.059f , btnHealthY + btnHealthY * 1.8f , (healthWidth) , btnHealthHeight - btnHealthHeight * 1.6f),clockFG) ;
			GUI.DrawTexture(new Rect(btnHealthX , btnHealthY , btnHealthWidth ,btnHealthHeight ),clockBG) ;
			
			//=======Healt Code End
			
			//========Rocket Launcher===
			if(GUI.Button(new Rect(SH * 0.02f , SH * 0.133f , SH * 0.23f , SH * 0.116f), texRL ,guiSkin.customStyles[0]) || Input.GetKeyDown("space"))	{
				if(counterRL > 0)	{
					SelWeapon = WEAPON_RL;
					changeWeapon();
					isSnipper = false ;
				}
			} 
			// The total after the slash is a fixed 10, not a stored maximum.
			GUI.Label(new Rect(SH * 0.14f , SH * 0.215f , SH * 0.25f , SH * 0.25f) , counterRL + "/" + 10 , guiSkin.customStyles[0]);
			
			//=========Sec. Gun==========
			if(GUI.Button(new Rect(SH * 0.02f , SH * 0.302f , SH * 0.23f , SH * 0.116f), texSecGun ,guiSkin.customStyles[0]) || Input.GetKey("down"))	 {
				SelWeapon = WEAPON_GUN ;
				changeWeapon();
			} 	
			GUI.Label(new Rect(SH * 0.105f , SH * 0.385f , SH * 0.25f , SH * 0.25f) , playerGunBurst + "/" + countReload,guiSkin.customStyles[0]);
			
			//==========defGun==========
			if(GUI.Button(new Rect(SH * 0.02f , SH * (0.472f) , SH * 0.23f , SH * 0.116f), texDifGun , guiSkin.customStyles[0]) || Input.GetKey("up"))	{
				SelWeapon = WEAPON_TT;
				changeWeapon();
				isSnipper = false ;
			} 
			GUI.Label(new Rect(SH * 0.15f , SH * 0.555f , SH * 0.25f , SH * 0.25f) , DplayerGunBurst + "/",guiSkin.customStyles[0]);
			GUI.Label(new Rect(SH * 0.205f , SH * 0.550f , SH * 0.25f , SH * 0.25f) , "∞" ,guiSkin.customStyles[1]);
			
			//========Snipper===========
			if(Input.GetKey("z")	)
			isSnipper = true ;
			
			if(isSnipper)	{
				// A field of view of 10 degrees gives the zoom, and 40 is the normal view.
				camera.fieldOfView	= 10 ;
				GUI.DrawTexture(new Rect(0 , 0 , SW , SH) , snipper , ScaleMode.StretchToFill);
			}	else {
			 camera.fieldOfView	= 40 ;
			} 
			
			// The scope button is ignored during a machine-gun reload. Pressing it toggles the
			// scope and switches to the machine gun.
			if(GUI.Button(new Rect(SW  - SH * 0.146f , SH * 0.401f ,SH * 0.128f , SH * 0.128f) , texSnipper , guiSkin.customStyles[0]) && !(Time.time <= timeReload))	{
			isSnipper = !isSnipper ; 
			
			SelWeapon = WEAPON_GUN ;
			
			changeWeapon();
			} 
			
			// Firing happens on every GUI event while the primary button is held inside the fire
			// area. istexFire is cleared so the button is drawn pressed below.
			if(rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0 ))	{
			
			istexFire = false ;
			// TT Gun code
			if(SelWeapon == WEAPON_TT && DtimeReload >= 0  && DplayerGunBurst > 0)	{
				if(!SPlayerProperties.GunTT.animation.isPlaying)
				StartCoroutine(CameraJerk()); 
			}
			
			// Machine Code
			if(SelWeapon == WEAPON_GUN)	{
				// The machine gun fires only after its reload time, with ammunition, and when no
				// gun animation is playing. The playing "Fire" animation acts as its rate limit.
				if(!(Time.time <= timeReload) && countReload >= 0 && playerGunBurst > 0  && !SPlayerProperties.GunMachine.animation.isPlaying)	{
					GameObject flame = (GameObject) Instantiate(gunFireFlame , gunFireFlamePos.transform.position , gunFireFlamePos.transform.rotation) ;
					Destroy(flame , 0.1f);
					StartCoroutine(CameraJerk()); 
				}
				
					// An empty magazine plays the click at most about once per second through
					// DFireTime.
					if(playerGunBurst <= 0 && !(Time.time <= DFireTime))	{
					DFireTime = (int)(Time.time + 1) ;
					if(PlayerPrefs.GetString("SoundOn") == "True")
					AudioSource.PlayClipAtPoint(EmptyBurstSound , transform.position ) ;
					}
											
			}
			
			//RL Code
			if(SelWeapon == WEAPON_RL)	{
				// With no rockets left, the launcher plays the empty click instead. Otherwise it
				// fires at most once per DFireTime window.
				if(counterRL <= 0 && !(Time.time <= DFireTime))	{
					DFireTime = (int)(Time.time + 1) ;
				if(PlayerPrefs.GetString("SoundOn") == "True")
					AudioSource.PlayClipAtPoint(EmptyBurstSound , transform.position ) ;
				}	else	{
				if(!(Time.time <= DFireTime))	{
					DFireTime = (int)(Time.time + 1) ;
					StartCoroutine(CameraJerk()); 
				}
				}
			}
				
		} else {
		istexFire = true ; 
		}

		//====Fire Button Code Start==========
		if(!istexFire)	{
		istexFire = true ; 
		
		GUI.DrawTexture(new Rect(SW  - SH * 0.237f - 5 , SH * 0.7f - 5 , SH * 0.236f , SH * 0.236f ) , texFire );  
		}	else {
		

		GUI.DrawTexture(new Rect(SW  - SH * 0.237f , SH * 0.7f , SH * 0.216f , SH * 0.216f ) , texFire );   
		}
		
		
		//====Fire Button Code End========
		}
		 
		// ==========Pause code=========
		if(SPlayerProperties.playerHealth > 0 && GUI.Button(new Rect(SW  - SH * 0.119f , SH * 0.02f ,SH * 0.108f , SH * 0.108f) ,texPause , guiSkin.customStyles[0]))
		isPause = true ;
	
		// The pause menu shows only while alive and while CharacterEnemyAI.isCheckPointsClear is
		// false. It silences the helicopter, which the sound check above switches back on after
		// resume.
		if(isPause && !(SPlayerProperties.playerHealth <= 0 ) && !CharacterEnemyAI.isCheckPointsClear)	{
			
			if(GameObject.Find("Apache(Clone)") )
				(GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource))as AudioSource).enabled = false;
			
			// Sizes the skin's slider and thumb to the health bar's dimensions.
			guiSkin.horizontalSlider.fixedWidth = btnHealthWidth ;
			guiSkin.horizontalSlider.fixedHeight = btnHealthHeight ;
			
			guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f ;
			guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight ;
			
			GUI.DrawTexture(new Rect(0 , 0 , SW , SH ) ,texBG) ;
			GUI.Label(new Rect(SH *0.6f , SH * 0.25f , SH  * 0.4f, SH * 0.2f ), "Paused" , guiSkin.customStyles[2]);
		    
			if(GUI.Button(new Rect(SW  * 0.27f, SH * 0.4f ,SH * 0.15f , SH * 0.196f) , texResume ,guiSkin.customStyles[0]))	{
			isPause = false ;
			isAdsPause = true ;
			ShowStartApp();
			} 
			
			if(GUI.Button(new Rect(SW  * 0.45f, SH * 0.4f ,SH * 0.15f , SH * 0.196f) , texRestart ,guiSkin.customStyles[0]))	{
				StartCoroutine(Load()) ;
				Application.LoadLevel(1);
				isAdsPause = true ;
				ShowStartApp();
		
			} 
			
			if(GUI.Button(new Rect(SW  * 0.63f, SH * 0.4f ,SH * 0.15f , SH * 0.196f) , texMenu ,guiSkin.customStyles[0]))	{
				StartCoroutine(Load()) ;
				Application.LoadLevel(0);
				isAdsPause = true ;
			} 
			
			}
		
		
		// ==========Pause code end======
		}
		
	/// <summary>
	/// Performs one shot for the selected weapon: animation, sound, ammunition, the hit test via
	/// checkHit, and the reload when ammunition runs out. It only yields in the rocket branch.
	/// </summary>
	public virtual IEnumerator CameraJerk() {
		if(SelWeapon == WEAPON_GUN)	{
		SPlayerProperties.GunMachine.animation.Play("Fire") ;
		if(PlayerPrefs.GetString("SoundOn") == "True")
			AudioSource.PlayClipAtPoint(FireSound , transform.position) ; 
			
			if(playerGunBurst > 0 )	{
			playerGunBurst-- ;
			StartCoroutine(checkHit());
		}
			
		// Auto-reload starts once the magazine is empty, the gun is not already reloading and
		// reserve remains.
		if(!(Time.time <= timeReload) && playerGunBurst <= 0 && countReload > 0)
			ReloadWeapon();
		} 
		
		if(SelWeapon == WEAPON_TT)	{
		if(!(Time.time <= DFireTime))	{
		// The cooldown is truncated to whole seconds. At Time.time 3.7 it becomes (int)4.2 = 4, so
		// the next TT shot waits until 4.0.
		DFireTime = (int)(Time.time + 0.5f);
		if(DplayerGunBurst > 0)	{
		SPlayerProperties.GunTT.animation.Play("TTFire");
		if(PlayerPrefs.GetString("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(TTFireSound , transform.position) ;
		StartCoroutine(checkHit());
		DplayerGunBurst-- ;
		
		}
		// Reaching zero rounds reloads the TT gun at once, since it needs no reserve.
		if(DplayerGunBurst <= 0)	{
		ReloadWeapon();
			}
		}
		}
		
		
		if(SelWeapon == WEAPON_RL)	{
		
			// Each rocket spawns a copy of the launcher's rocket, pushed along the player's
			// forward axis. The launcher's own rocket is hidden for one second while it reloads.
			counterRL-- ;
			prefebRLPartical.gameObject.SetActive(false);
			
			prefebRL = (GameObject)Instantiate(rlRocket , rlRocket.transform.position ,rlRocket.transform.rotation) ;
			prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(0,0,5000)));
			if(rlGunBurst > 0 )	{
			
			StartCoroutine(checkHit());
			if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioSource.PlayClipAtPoint(RLFireSound , transform.position) ;
				
			rlGunBurst-- ;
			}
			
			if(rlGunBurst <= 0)	{
				rlRocket.gameObject.SetActive(false);
				ReloadWeapon();
				yield return new WaitForSeconds(1);
				rlRocket.gameObject.SetActive(true); 
			}
			
			// When counterRL is 0, the loaded rocket stays hidden after the reload wait above
			// re-shows it.
			if(counterRL == 0)
			rlRocket.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Refills the selected weapon. For the machine gun it also sets a four-second reload window,
	/// e.g. Time.time 12.6 gives timeReload 16.
	/// </summary>
	public virtual void ReloadWeapon() {
		
		if(SelWeapon == WEAPON_GUN)	{
		if(PlayerPrefs.GetString("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(ReloadSound,transform.position);
		
		SPlayerProperties.GunMachine.animation.Play("Reload");
		timeReload = (int)Time.time + 4;
		isReloadSec = true ;
		countReload = countReload - 30 ;
		playerGunBurst = 30 ;
		 }
		 
		 if(SelWeapon == WEAPON_TT)	{
		SPlayerProperties.GunTT.animation.Play("TTReload");
		
		DplayerGunBurst = 8 ;
		}
		
		if(SelWeapon == WEAPON_RL)	{
		prefebRLPartical.gameObject.SetActive(false);
		rlGunBurst = 1 ;
		}
		
	}
		
	/// <summary>
	/// The ray is cast from the screen centre at the moment of firing, so rocket targets are chosen
	/// then, not where the rocket lands.
	/// </summary>
	public virtual IEnumerator checkHit(){
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f,0)); 
		RaycastHit hit ;
		if(Physics.Raycast(ray,out hit))	{
		
		if(SelWeapon == WEAPON_GUN || SelWeapon == WEAPON_TT)	{
			if(hit.collider.tag == "Enemy1" ) {
			
				GameObject fireEffect = (GameObject)Instantiate(prefebFireEffect ,hit.point ,transform.rotation) ;
				
				Destroy(fireEffect , 0.25f);
			
				// Each bullet takes one from the enemy's EnemyRotation.enemyPower. The enemy is
				// replaced only when the value lands exactly on 0.
				hit.collider.GetComponent<EnemyRotation>().enemyPower-- ;
			hit.collider.gameObject.animation.Play("StandingGetHit");
			
			 if(hit.collider.GetComponent<EnemyRotation>().enemyPower == 0 )	{
				Destroy(hit.collider.gameObject);
				// The ragdoll spawns 1.8 units below the hit point and is removed after five
				// seconds.
				GameObject enemyRegdoll = (GameObject)Instantiate(enemyRegdollPrefab , hit.point - new Vector3(0,1.8f,0) , transform.rotation) ;
				Destroy(enemyRegdoll , 5) ;
				enemyPower = 2 ;
			}
				
		}	else if(hit.collider.tag == "Container")	{
		
		GameObject metalEffect = (GameObject)Instantiate(prefebMetal , hit.point,transform.rotation) ;
			if(PlayerPrefs.GetString("SoundOn") == "True")
				AudioSource.PlayClipAtPoint(metalSound ,transform.position) ;
		
			Destroy(metalEffect , 0.25f);
		} else if(hit.collider.tag == "Health")	{
			// Shooting a health pickup hides it and restores both health scales to full.
			hit.collider.gameObject.SetActive(false);
			SPlayerProperties.playerHealth = 1000 ;
			currentHealth = 100 ;
		}else if(hit.collider.tag == "Tower" || hit.collider.tag == "HouseObject" )	{
		
		GameObject woodEffect = (GameObject)Instantiate(prefebWood , hit.point,transform.rotation) ;
		
		
			Destroy(woodEffect , 0.75f);
		
		} else if(hit.collider.tag == "Terrain" || hit.collider.tag == "Untagged" )	{
		
		GameObject terrainEffect = (GameObject)Instantiate(prefebTerrain , hit.point,transform.rotation) ;
		
		
			Destroy(terrainEffect , 0.75f);
		
		}
		}else if(SelWeapon == WEAPON_RL)	{
			GameObject explosion = null;
			
			if(hit.collider.tag == "MiniTank"	)	{
			yield return new WaitForSeconds(.5f);
			explosion = (GameObject)Instantiate(prefabExplosion , hit.point ,transform.rotation) ;
			Destroy(explosion , 2) ;
				try	{
			Destroy(prefebRL , 1) ;
			Destroy(hit.collider.gameObject);
				}catch(UnityException)	{}
			
			} else if(hit.collider.tag == "Heli"	)	{
			yield return new WaitForSeconds(.5f);
			explosion = (GameObject)Instantiate(prefabExplosion , hit.point,transform.rotation) ;
			Destroy(explosion , 2) ;
			Destroy(prefebRL , 1) ;
			// A helicopter hit destroys the object found by the name "Apache(Clone)", not
			// necessarily the collider that was hit.
			GameObject heli = GameObject.Find("Apache(Clone)");
			Destroy(heli);
			} else if(hit.collider.tag == "Container")	{
			yield return new WaitForSeconds(1);
			// The container explosion is shifted 10 units along world z from the hit point.
			explosion = (GameObject)Instantiate(prefabExplosion , hit.point + new Vector3(0 , 0 , 10),transform.rotation) ;
			Destroy(explosion , 2) ;
			Destroy(prefebRL , 1) ;
			} else if(hit.collider.tag == "Tower" || hit.collider.tag == "Untagged" || hit.collider.tag =="Terrain")	{
			yield return new WaitForSeconds(.5f);
			explosion = (GameObject)Instantiate(prefabExplosion , hit.point,transform.rotation) ;
			Destroy(explosion , 2) ;
			Destroy(prefebRL , 1) ;
				
			}
				
		}
	}
	}

/// <summary>
/// Hides all three weapon models, then shows only the selected one. The TT gun and machine gun stay
/// hidden while a machine-gun reload is running, and the choice is saved as SelectedGun 1 or 2.
/// </summary>
public virtual void changeWeapon() {

SPlayerProperties.GunTT.SetActive(false);
SPlayerProperties.GunMachine.SetActive(false);
SPlayerProperties.RL.SetActive(false);
isRL = false ;

if(SelWeapon == WEAPON_RL	) {
isRL = true ;
SPlayerProperties.RL.SetActive(true);	
}

if(SelWeapon == WEAPON_GUN && !(Time.time <= timeReload)) {
PlayerPrefs.SetInt("SelectedGun" , 2);
PlayerPrefs.Save();
SPlayerProperties.GunMachine.SetActive(true);
}

if(SelWeapon == WEAPON_TT && !(Time.time <= timeReload)) {
PlayerPrefs.SetInt("SelectedGun" , 1);
PlayerPrefs.Save();
SPlayerProperties.GunTT.SetActive(true);
}

}
	/// <summary>
	/// Shows the large activity indicator and yields once. Callers start it just before
	/// Application.LoadLevel.
	/// </summary>
	public virtual IEnumerator Load()	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}

}
