/*
 * Draws the main menu with the immediate-mode GUI and stores music and sound settings in
 * PlayerPrefs as the strings "True" or "False". Start normalises both keys and then loads
 * textures, and Update applies the music key to the global listener volume each frame. OnGUI
 * chooses one screen from flags: the quit dialog when isQuit is set, otherwise the settings
 * dialog, the help image, or the main buttons. Main-screen clicks set flags that show a highlight
 * overlay button from the next GUI pass on, and the play button loads scene index 1.
 */
using UnityEngine;
using System.Collections;
 
public class PlayButton : MonoBehaviour {
	//--------VAR--------------------------
	
	private Texture missionBtn;
	private Texture musicOnText;
	private Texture musicOffText;
	private Texture texShare;
	private Texture texApp;
	private Texture texSoundOn;
	private Texture texSoundOff;
	private Texture texQuit;
	private Texture texTryMe;
	private Texture texDialogue;
	private Texture texCancel;
	private Texture texHelp;
	public Texture BG;
	public Texture blackBars;
	public Texture blackBars1;
	public Texture Bars;
	public GUISkin mySkin;
	
	/// <summary>
	/// The screen size is read once in the constructor, so layout keeps that size if the resolution
	/// changes later.
	/// </summary>
	private float SW;
	private float SH;
	
	/// <summary>
	/// Escape toggles this in Update; while it is true, OnGUI draws only the quit dialog.
	/// </summary>
	private bool isQuit=false;
	private bool istexTryMe=true;
	
	public bool isSetting=false;
	public bool isHelp=false;
 	/// <summary>
 	/// Each of these flags makes OnGUI draw a highlight button over its main button; play clears
 	/// share and More, and share and More clear each other.
 	/// </summary>
 	public bool play=false;
	public bool share=false; 
	public bool sett=false;
	public bool helppp=false;
	public bool More=false;
	public AudioClip buttonClick;
	
	/// <summary>
	/// A square 0.256 screen heights wide in the bottom-left corner, e.g. a height of 1080 gives
	/// 276.48 pixels at y 803.52.
	/// </summary>
	private Rect rectTryMe;
	//---------------------------------------
	
	public PlayButton()
	{
		//-------------------------
		SW=Screen.width;
		SH=Screen.height;
		//-------------------------
		rectTryMe=new Rect(0,Screen.height-(Screen.height*0.256f),(Screen.height*0.256f),(Screen.height*0.256f));
	}

	
	void Start()
	{
		// Any stored value other than "False", including a missing key, is rewritten as "True", so
		// music and sound default to on.
		if(PlayerPrefs.GetString("MusicOn")=="False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}else
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetString("SoundOn")=="False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}else
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
	LoadMyResources();
	}
 

	
	
	void Update()
	{
		
		if(Input.GetKeyDown(KeyCode.Escape))
			isQuit=!isQuit;
		
		// Because this runs every frame, a music toggle in the settings dialog takes effect on the
		// next Update, and it changes the volume of all audio.
		if(PlayerPrefs.GetString("MusicOn")=="True"){	
		AudioListener.volume =1;
		}
		if(PlayerPrefs.GetString("MusicOn")=="False"){	
		AudioListener.volume =0;
		}
		
		
	}
	
	
 	
	
	void OnGUI()
	{
		GUI.skin=mySkin;
		
		// Any key press dismisses help before the screen is chosen, so the main menu is drawn on
		// that same pass.
		if(isHelp){
		if (Input.anyKeyDown||Input.GetKeyDown(KeyCode.Escape))
	 	isHelp=false;
		}
		if(!isQuit){
		
			if(!isSetting &&!isHelp){
			
			GUI.DrawTexture(new Rect(0,0,SW,SH),BG);
			
			GUI.DrawTexture(new Rect(SW*0.12f,SH*0.18f,SH*0.45f,SH*0.65f),Bars);
			
			GUI.DrawTexture(new Rect(SW*0,SH*0,SH*2,SH*0.10f),blackBars);
			GUI.DrawTexture(new Rect(SW*0,SH*0.9f,SH*2,SH*0.10f),blackBars1);
			
			
			//-------------------------------------
			if(GUI.Button(new Rect(SW*0.15f,SH*0.25f,SH*0.2f,SH*0.060f),"",mySkin.customStyles[0] ))
			{	
				// The click plays only when the sound key is "True"; a volume scale of 2 doubles
				// it.
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick, 2);
				play=true;
				share=false;
				More =false;
				
	Application.LoadLevel(1);
			
			}
			if(play){	
			if(GUI.Button(new Rect(SW*0.14f,SH*0.24f,SH*0.4f,SH*0.11f),"",mySkin.customStyles[1]   ))
			{
			}
			}
			// More opens a store page at once and shows an overlay whose own click opens a second
			// page outside the Windows editor.
			if(GUI.Button(new Rect(SW*0.15f,SH*0.52f,SH*0.30f,SH*0.08f),"",mySkin.customStyles[12]))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
				More=true;
				share=false;
				Application.OpenURL("https://play.google.com/store/search?q=demoapps");
			}
			if(More){
				if(GUI.Button(new Rect(SW*0.13f,SH*0.50f,SH*0.4f,SH*0.1f),"",mySkin.customStyles[13]))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
				if(Application.platform != RuntimePlatform.WindowsEditor)
				Application.OpenURL("https://play.google.com/store/search?q=sampleapps&c=apps&hl=en"); 
			}
			}
			
			
			//--Help----=
			
			if(GUI.Button(new Rect(SW*0.15f,SH*0.64f,SH*0.15f,SH*0.08f),"",mySkin.customStyles[9]))
			{
				// isHelp makes the next pass draw only the help image, which clears helppp and so
				// hides the help overlay on return.
				isHelp=true;
				helppp=true;
			}
			if(helppp){
			if(GUI.Button(new Rect(SW*0.13f,SH*0.62f,SH*0.4f,SH*0.1f),"",mySkin.customStyles[10]))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
				if(Application.platform != RuntimePlatform.WindowsEditor)
				Share.share();
			}
			}
			//--Share----=
			
			if(GUI.Button(new Rect(SW*0.15f,SH*0.74f,SH*0.15f,SH*0.08f),"",mySkin.customStyles[2]))
			{
				// Share and More clear each other, so at most one of their two overlays is drawn
				// at a time.
				share=true;
				More =false;
			}
			if(share){
			if(GUI.Button(new Rect(SW*0.13f,SH*0.73f,SH*0.4f,SH*0.1f),"",mySkin.customStyles[3]))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
				if(Application.platform != RuntimePlatform.WindowsEditor)
		 		Share.share();
			}
			}
			
			
			//------------------
			
			
			 if(GUI.Button(new Rect(SW*0.15f,SH*0.36f,SH*0.3f,SH*0.08f),"",mySkin.customStyles[4]))
			{
				// The dialog replaces the main screen on the next pass; sett keeps its overlay
				// until the dialog's cancel clears both flags.
				isSetting=true;
				sett=true;
			}
			
			if(sett){
			 if(GUI.Button(new Rect(SW*0.13f,SH*0.35f,SH*0.45f,SH*0.1f),"",mySkin.customStyles[5]))
			{
				if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
				if(Application.platform != RuntimePlatform.WindowsEditor)
		 		Share.share();
			}
			}
			}
			else if(isSetting){
				
				GUI.DrawTexture(new Rect(0,0,SW,SH),texDialogue);
				
			if(GUI.Button(new Rect(SW*0.85f,SH*0.24f,SW*0.04f,SH*0.04f),texCancel,mySkin.customStyles[11]  ))
			{
				isSetting=false;
				sett=false;
			}
				// Each toggle draws the texture for its current state and saves the opposite
				// state; in this dialog the click sound plays only when switching a setting on.
				if(PlayerPrefs.GetString("MusicOn")=="True"){
				 if(GUI.Button(new Rect(SW*0.25f,SH*0.55f,SH*0.2f,SH*0.20f),musicOnText,mySkin.customStyles[11]  ))
					{
						PlayerPrefs.SetString("MusicOn","False");
						PlayerPrefs.Save();
					
						} 
				}else{
				
				if(GUI.Button(new Rect(SW*0.25f,SH*0.55f,SH*0.2f,SH*0.20f),musicOffText,mySkin.customStyles[11] ))
				{
					audio.PlayOneShot(buttonClick,2);
						 PlayerPrefs.SetString("MusicOn","True");
						 PlayerPrefs.Save();
					
						} 
				}
				if(PlayerPrefs.GetString("SoundOn")=="True"){
				 if(GUI.Button(new Rect(SW*0.67f,SH*0.55f,SH*0.2f,SH*0.4f),texSoundOn,mySkin.customStyles[11]  ))
					{
					
						PlayerPrefs.SetString("SoundOn","False");
						PlayerPrefs.Save();
						} 
				}else{
				
				if(GUI.Button(new Rect(SW*0.67f,SH*0.55f,SH*0.2f,SH*0.40f),texSoundOff,mySkin.customStyles[11] ))
				{
					audio.PlayOneShot(buttonClick,2);
						PlayerPrefs.SetString("SoundOn","True");
						PlayerPrefs.Save();
					} 
				}
					
			
			
			}else if(isHelp){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),texHelp,ScaleMode.StretchToFill);
				helppp=false;	
			}
			
			
			
		}else{
			// The left button quits the application and the right one closes the dialog; both sit
			// at 0.48 of the screen height.
			GUI.DrawTexture(new Rect(0,0,SW,SH),texQuit);
			if(GUI.Button(new Rect(SW*0.22f,(SH*0.2f)+(SH*0.28f),SW*0.18f,SH*0.1f),"",mySkin.customStyles[7]))
				Application.Quit();
			
			if(GUI.Button(new Rect(SW*0.65f,(SH*0.2f)+(SH*0.28f),SW*0.18f,SH*0.1f),"",mySkin.customStyles[8]))
			isQuit=false;
		}
 	}
	
	
	
	/// <summary>
	/// Loads the private menu textures by Resources name; the same two images serve the on and off
	/// states of both music and sound.
	/// </summary>
	public  void LoadMyResources() 
	{
		missionBtn			= (Texture)Resources.Load("killcamp",  typeof(Texture));
	  	musicOnText   		= (Texture)Resources.Load("yes",  typeof(Texture));
		musicOffText  		= (Texture)Resources.Load("no-hover",  typeof(Texture));
		texShare	   		= (Texture)Resources.Load("Share_Btn",  typeof(Texture));
		texApp		   		= (Texture)Resources.Load("more_apps_btn",  typeof(Texture));
	    texSoundOn    	    = (Texture)Resources.Load("yes",  typeof(Texture));
		texSoundOff  	   	= (Texture)Resources.Load("no-hover",  typeof(Texture));
		texQuit		   		= (Texture)Resources.Load("quit-box",  typeof(Texture));
		texTryMe	   		= (Texture)Resources.Load("texTryMe",  typeof(Texture));
		
		//Setting
		texDialogue 		= (Texture)Resources.Load("seeting",  typeof(Texture));
		texCancel  			= (Texture)Resources.Load("hoverx",  typeof(Texture));
		texHelp  			= (Texture)Resources.Load("helpscreen",  typeof(Texture));
		
	}
	/// <summary>
	/// Shows the large handheld activity indicator and then yields a wait of zero seconds.
	/// </summary>
	IEnumerator Load()
	 {
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
		 
	 }
	
}
