using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour {

public GUISkin mySkin ;
	
private bool isPause = false;

public static bool isPlay ;

public Share shareClass ;


public Texture Yes , No  ;

private Texture2D mainMenuBtnBG ;

private Texture missionBtn ;

private Texture helpBtn ;

private Texture helpText;

private Texture startBtn ;

private Texture instructionBG ;

private Texture backText ;

private Texture  musicOnText , musicOffText , texShare ,texApp;

private Texture texSoundOn, texSoundOff ,texTitle , texBG , texQuit , texTryMe  ;

public int playerHealth;

public static bool isQuit ;

float SW , SH ;
	    
//STARTAPP:
  
	
void StartApptInitialize()
{
    
   StartAppWrapper.loadAd();

}


void ShowStartApp()
{

   StartAppWrapper.showAd();
   StartAppWrapper.loadAd();

}

 public GameObject MenuAudio ;
// Use this for initialization

void Start () 
{
	SW = Screen.width ;
	SH = Screen.height ;
	rectTryMe = new Rect(0,Screen.height-Screen.height*0.256f,Screen.height*0.256f,Screen.height*0.256f); 
  
   if(PlayerPrefs.GetString("MusicOn")=="False")
	 {
		 PlayerPrefs.SetString("MusicOn","False");
	
         PlayerPrefs.Save();
	 }
	      
	 else
	 {
		  PlayerPrefs.SetString("MusicOn","True");
	
         PlayerPrefs.Save();
	 }
	      
	      
     if(PlayerPrefs.GetString("SoundOn") == "False")
	 {
		  PlayerPrefs.SetString("SoundOn","False");
	
          PlayerPrefs.Save();
	 }
	      
	 else
     {
		 PlayerPrefs.SetString("SoundOn","True");
	
         PlayerPrefs.Save();
	 }

    
	LoadMyResources();

    StartApptInitialize();
   
   ShowStartApp();

}

// Update is called once per frame

void Update () {
	
if(Input.GetKeyDown(KeyCode.Escape)) 	
 {
	 isQuit = !isQuit;
 }
	          
	if(PlayerPrefs.GetString("MusicOn")=="True")
      MenuAudio.gameObject.SetActive(true);
	      
	else if(PlayerPrefs.GetString("MusicOn")=="False")
      MenuAudio.gameObject.SetActive(false);
}

void OnGUI() 
{
	
  GUI.skin = mySkin;
  
  GUI.DrawTexture(new Rect(SH*0.3f,SH*0.02f,SW*0.7f,SH*0.316f),texTitle);
  
  if(!isQuit)
   {
	      
	    if(PlayerPrefs.GetString("MusicOn")=="True")
	     {
	      if(GUI.Button (new Rect(SW - SH*0.18f,SH*0.3f, SH*0.15f,SH*0.196f),musicOnText,mySkin.customStyles[2]))
	       {
	        PlayerPrefs.SetString("MusicOn","False");
				   
		    PlayerPrefs.Save();
		   }
	     }
		      
		else
	    if(GUI.Button (new Rect(SW - SH*0.18f,SH*0.3f, SH*0.15f,SH*0.196f),musicOffText,mySkin.customStyles[2]))
		  {
		    PlayerPrefs.SetString("MusicOn","True");
				   
		    PlayerPrefs.Save();
		  }
	      
	    if(PlayerPrefs.GetString("SoundOn") == "True")
		 {
	      if(GUI.Button (new Rect(SW - SH*0.18f,SH*0.53f, SH*0.15f,SH*0.196f),texSoundOn,mySkin.customStyles[2]))
		   {
	        PlayerPrefs.SetString("SoundOn","False");
				   
		    PlayerPrefs.Save();
		   }
		 }
	          
	    else 
        if(GUI.Button (new Rect(SW - SH*0.18f,SH*0.53f, SH*0.15f,SH*0.196f),texSoundOff,mySkin.customStyles[2]))
		  {
		    PlayerPrefs.SetString("SoundOn","True");
				   
		    PlayerPrefs.Save();
		  }
	      
	     
	    if(GUI.Button (new Rect(SW*0.42f ,SH*0.4f, SH*0.296f,SH*0.182f), missionBtn,mySkin.customStyles[2]))
		  { 
		    
		    StartCoroutine (Load());
		    
			Application.LoadLevel(1);
			
			isPlay = true;
		  }
	     
	    if(GUI.Button (new Rect(SH*0.03f,SH*0.21f,SH*0.15f,SH*0.196f), texApp,mySkin.customStyles[2]))
		   Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
	          
	    if(GUI.Button (new Rect(SH*0.03f,SH*0.67f,SH*0.15f,SH*0.196f), texShare, mySkin.customStyles[2]))
		   Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
     }
  
  else
  {
      	    
   GUI.DrawTexture(new Rect(SW*0.25f,SH*0.3f,SW*0.5f,SH*0.421f),texBG);
	      	
    
	if(GUI.Button (new Rect(SW*0.26f , SH*0.3f + SH*0.28f , SH*0.25f,SH*0.13f), Yes,mySkin.customStyles[0]))
		
	 Application.Quit();
	      
        
    if(GUI.Button (new Rect((SW*0.26f)+(SW*0.335f) , SH*0.3f + SH*0.28f , SH*0.25f,SH*0.13f), No,mySkin.customStyles[0]))
	  {
		isQuit = false;
		  
	  }

  }

}
	
	
//Resources Loaded.
	 	
	
public void LoadMyResources() 
 {

    mainMenuBtnBG = Resources.Load ("buttonsBg", typeof(Texture2D)) as Texture2D;	 

    missionBtn 	= 	Resources.Load ("missionBtn", typeof(Texture)) as Texture;
   
    helpBtn 	=	Resources.Load ("helpBtn", typeof(Texture)) as Texture;
	 
    helpText	=	Resources.Load ("HelpScreen", typeof(Texture)) as Texture;	 
   
    instructionBG 	= 	Resources.Load	("instructionBG",typeof(Texture))	as	Texture;
	 
    musicOnText	  =	Resources.Load("musicOn",typeof(Texture)) as Texture;
	
    musicOffText =  Resources.Load("musicOff",typeof(Texture)) as Texture; 
	
	texShare    =   Resources.Load("texShare",typeof(Texture)) as Texture;
	
	texApp = Resources.Load("texApp",typeof(Texture)) as Texture;
	
	texSoundOn = Resources.Load("texSoundOn",typeof(Texture)) as Texture;
	
	texSoundOff = Resources.Load("texSoundOff",typeof(Texture)) as Texture;
	
	texTitle = Resources.Load("texTitle",typeof(Texture)) as Texture;
	
	texBG = Resources.Load("texBG",typeof(Texture)) as Texture;
	
	texQuit = Resources.Load("texQuit",typeof(Texture)) as Texture;
	
	texTryMe = Resources.Load("texTryMe",typeof(Texture)) as Texture;
	

  }
  
  
	 Rect rectTryMe ; 

     bool istexTryMe = true;
	  
public IEnumerator Load()
 {
        #if UNITY_ANDROID
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	    #endif
        Handheld.StartActivityIndicator();

        yield return new WaitForSeconds(0);
  }
}
