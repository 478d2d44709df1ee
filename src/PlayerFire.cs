/*
 * Runs the player's side of a first-person shooter: firing three weapons, reloading, resolving
 * hits by raycast, scoring, moving through groups of enemies, and drawing the immediate-mode GUI
 * for play, pause and game over. On a fire input inside the fire button, DrawGamePlayGUI starts
 * the CameraJerk coroutine. That coroutine spends ammo and calls checkHit and ReloadWeapon.
 * checkHit casts a ray from the screen centre and sends the hit, by collider tag, to a Hit*
 * method; these share the hit field and an enemyPower counter that is loaded and stored per target
 * in enemyPowers. When the active level group has no CapsuleCollider left, OnGUI schedules
 * ActivateNextZombiesCollection ten seconds later, and Update then opens the next group and breaks
 * the wall in front of it.
 */
using UnityEngine;
using System.Collections;

// Require a character controller to be attached to the same game object
[RequireComponent(typeof(CharacterController))]
public class PlayerFire : MonoBehaviour {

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

public GameObject enemyRegdollPrefab;
public GameObject enemyFirePos;
public GameObject zombie;
     
         
public GameObject JoystickBG;
public GameObject JoystickGameObj;       
public GameObject touchPad;
public GameObject metalEffect;
public GameObject concreteEffect;
public GameObject dirtEffect;
public GameObject bloodEffect;

public GameObject brokenWall1;
public GameObject brokenWall2;
public GameObject brokenWall3;
public GameObject wall1;
public GameObject wall2;
public GameObject wall3;
public GameObject prefabBuildingFire;
public GameObject prefabBuildingSmoke;
public GameObject wall1Effect;
public GameObject drums1;
public GameObject wall2Effect;
public GameObject drums2;
public GameObject wall3Effect;
public GameObject drums3; 
public GameObject rocket;

     		   
public GameObject[] level;

private Vector2 touchDeltaPosition;   
public object StateValue;
public object StateObject;
     	
public float speed = 0.8f;


/// <summary>
/// Hits still needed to kill the target being resolved. Each Hit* method subtracts one and sets it
/// back to 2 on a kill.
/// </summary>
public int enemyPower = 2;
// Hits still needed by each enemy shot so far; checkHit loads and stores enemyPower here.
Hashtable enemyPowers = new Hashtable();

/// <summary>
/// Rounds in the machine gun's magazine. ReloadWeapon refills it to 30; DplayerGunBurst is refilled
/// to 8 and rlGunBurst to 1.
/// </summary>
public int playerGunBurst = 30;
public int DplayerGunBurst = 8;
public int rlGunBurst = 1;

/// <summary>
/// Whole-second Time.time before which the gun may not fire or change scope. ReloadWeapon sets it
/// four seconds ahead, and the int cast drops the fraction, so a reload at 12.7 gives 16.
/// </summary>
public int timeReload;
public int DtimeReload;

/// <summary>
/// Earliest whole-second time for the next rocket. Firing at 5.3 stores 6, so the next shot must
/// wait until after 6.
/// </summary>
public int DFireTime;
/// <summary>
/// Reserve rounds for the gun. Each reload takes 30, and ReloadWeapon is only called while this is
/// above 0, so 90 allows three reloads.
/// </summary>
public int countReload = 90;
/// <summary>
/// Rockets left. Start sets it to 8, and the HUD shows it as "n / 8".
/// </summary>
public int counterRL;
private int score; 
private int bestScore; 
public int tankHealth;
/// <summary>
/// Index into level of the group now being fought. Update moves it 0, 1, 2, 3, 4, one step per
/// cleared group.
/// </summary>
public int levelActive;
public static int mapActive;
public static int stage;

public RaycastHit hit;
public bool isLog;
public static bool isSnipper;
public static bool isPause;

public bool isRL;
public bool isReloadSec;
public bool isReloadDef;
public bool isReloadRL;
public static bool isRocketFire;
public static float rotationSpeed = 130;



public bool istexFire = true;
public bool isAdsPause = true;
public bool collectionActivation;
public bool isDeathAds = true;
public bool isPlayLevelExplosion = true;
public static bool correctWallHit;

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
public AudioClip concreteSound;
public AudioClip enemyDie1;
public AudioClip enemyDie2;
public AudioClip buttonClick;
public AudioClip birdsAudio;
public AudioClip crowAudio;
public AudioClip windCrossing;
public AudioClip explosionSound;
public AudioClip playerBreathe;


public AnimationClip aniFire;
public AnimationClip aniReload;
public AnimationClip aniGetHit;
public AnimationClip hit1;
public AnimationClip hit2;

/// <summary>
/// Screen size is read once, when the component is created. Most layout is scaled by SH, so buttons
/// keep their shape on wide screens.
/// </summary>
private float SW =  Screen.width;
private float SH =  Screen.height;
public GUISkin guiSkin;
private Texture texPause;
private Texture texFire;
private Texture texReload;
private Texture texSnipper;
private Texture texRL;
private Texture texSecGun;
private Texture texDifGun;
private Texture texStand;
private Texture texSit;
private Texture targetPointer;
private Texture texDReload;
private Texture clockBG;
private Texture clockFG;
private Texture texResume;
private Texture texRestart;
private Texture texMenu;
private Texture texBG;
private Texture checkpointClear;
private Texture texZombie;
private Texture texPlayerBlood;
private Texture pause;
private Texture gameOver;
public Texture bloodTex;

public float clockFGMaxWidth;
public float currentHealth;      
private float startTime;      
private int btnHealthX;
private int btnHealthY;
private int btnHealthWidth;
private int btnHealthHeight;

public GameObject cameraPos;
public Vector3 cameraVec;

/// <summary>
/// Weapon ids compared against SelWeapon in every fire, reload and draw branch.
/// </summary>
public int WEAPON_TT = 1;
public int WEAPON_GUN = 2;
public int WEAPON_RL = 3;
public int SelWeapon;
private Rect rectFire;

public int zombieactive1;
public int zombieactive2;
public int zombieactive3;
public int zombieactive4;


public CharacterController character;
public FPSWalker fpcScript;
public RadarSystem radarScript;
public static AndroidJavaClass pluginClassP;
public static AndroidJavaObject jObjectP;
private bool zombieActive;
public bool isPlayBirdsAudio;
public bool isPlayCrowAudio;
public bool isPlayWindCrossingAudio;
public bool isbreathe;

public PlayerFire() {
	SelWeapon = WEAPON_GUN;
}

/// <summary>
/// Resets the static flags, starts the ambient timers, and sizes the fire hit-box, health bar and
/// fonts from the screen height.
/// </summary>
public void Start() {
    stage = 1;
    isSnipper = false;
	counterRL = 8;
	mapActive = 1;
correctWallHit=false;
	bestScore = PlayerPrefs.GetInt("bestScore");

	// Each of these invoked methods schedules itself again, so the three flags are raised on
	// repeating 15, 20 and 9 second cycles.
	Invoke("ForBirdsAudio", 1);
	Invoke("ForCrowAudio",20);
	Invoke("ForWindCrossingAudio",9);
	SelWeapon = WEAPON_GUN;	
	// The current Android activity is kept in a static field; the game-over menu button later
	// calls into it.
	pluginClassP = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	jObjectP = pluginClassP.GetStatic<AndroidJavaObject>("currentActivity");
	// Tested against Input.mousePosition, whose origin is bottom-left, while the fire texture is
	// drawn in GUI space from the top. At 1920x1080 this gives x 1664, y 91 from the bottom, size
	// 233. That matches the texture drawn at SH*0.7 from the top.
	rectFire = new Rect(SW - SH*0.237f, SH - SH*0.916f, SH*0.216f, SH*0.216f);
	SPlayerProperties.loadPlayerProperties();
	// Must come before the clockFG.width read below, since the textures stay null until
	// loadResources has run.
	loadResources();
	tankHealth = 0;

	startTime = 10f;
	clockFGMaxWidth = clockFG.width;
	currentHealth = 100;

	// Health bar geometry. At a height of 1080 this gives width 358, height 46, x 183 and y 70.
	btnHealthWidth = (int)(SH*0.332f);
	btnHealthHeight = (int)(SH*0.043f);
	btnHealthX = (int)(SH*0.17f);
	btnHealthY = (int)(SH*0.065f);

	guiSkin.customStyles[0].fontSize = (int)(SH*0.035f);
	guiSkin.customStyles[1].fontSize = (int)(SH*0.055f);
	guiSkin.customStyles[2].fontSize = (int)(SW*0.05f);
	
// Only the exact string "False" mutes. Any other value, including the empty string a missing key
// returns, is rewritten as "True".
if(PlayerPrefs.GetString("SoundOn")=="False")
	{	
		AudioListener.volume=0;
	}
	else
	{
	   PlayerPrefs.SetString("SoundOn", "True");	
	AudioListener.volume=1;

	}
}
/// <summary>
/// Loads each HUD texture by name from a Resources folder. A missing asset leaves its field null
/// through the as cast.
/// </summary>
public void loadResources() {
	texPause = Resources.Load("texPause", typeof(Texture)) as Texture;
	texFire = Resources.Load("texFire", typeof(Texture)) as Texture;
	texReload = Resources.Load("texReload", typeof(Texture)) as Texture;
	texSnipper = Resources.Load("texSnipper", typeof(Texture)) as Texture;
	texRL = Resources.Load("texRL", typeof(Texture)) as Texture;
	texSecGun = Resources.Load("texSecGun", typeof(Texture)) as Texture;
	texDifGun = Resources.Load("texDifGun", typeof(Texture)) as Texture;
	texStand = Resources.Load("texStand", typeof(Texture)) as Texture;
	texSnipper = Resources.Load("texSnipper", typeof(Texture)) as Texture;
	texSit = Resources.Load("texSit", typeof(Texture)) as Texture;
	targetPointer = Resources.Load("targetPointer", typeof(Texture)) as Texture;
	texDReload = Resources.Load("texDReload", typeof(Texture)) as Texture;
	clockBG = Resources.Load("clockBG", typeof(Texture)) as Texture;
	clockFG = Resources.Load("clockFG", typeof(Texture)) as Texture;
	texResume = Resources.Load("texResume", typeof(Texture)) as Texture ;
	texRestart = Resources.Load("texRestart", typeof(Texture)) as Texture ;
	texMenu = Resources.Load("texMenu", typeof(Texture)) as Texture ;
	texBG = Resources.Load("texBG", typeof(Texture)) as Texture;
	// The checkpoint banner comes from the asset named texNextLevel.
	checkpointClear = Resources.Load("texNextLevel", typeof(Texture)) as Texture;
	texZombie = Resources.Load("texZombie", typeof(Texture)) as Texture;
	texPlayerBlood = Resources.Load("texPlayerBlood", typeof(Texture)) as Texture;
	pause = Resources.Load("paused", typeof(Texture)) as Texture;
	gameOver = Resources.Load("GameOver", typeof(Texture)) as Texture;
}



public void Update()
{
  // Sets the flag once health falls below 500; nothing in this method clears it again.
  if(PlayerProperties.playerHealth <500)
        isbreathe=true;
        
    if (SPlayerProperties.GunMachine.animation.isPlaying==false && SelWeapon == WEAPON_GUN) {	    	
		Vector3 characterPosition = character.transform.position;
		characterPosition.y = character.transform.position.y;
		character.transform.position = characterPosition;
	}

	// Returning here keeps groups from advancing while the pause dialog is open.
	if(isPause)
	{
		return ;
	}
	 // A group advances only when it holds no CapsuleCollider, is active, the ten-second delay has
	 // set collectionActivation, and this block has not run before. Each block clears
	 // collectionActivation, so at most one block fires per frame. Worked case: levelActive 0
	 // empties, the delay ends, and then level[1] opens, wall1 is replaced by its broken version,
	 // and levelActive becomes 1.
	 if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf==true && collectionActivation==true && zombieactive1==0) {
	 level[1].SetActive(true);
	 wall1Effect.SetActive(false);
	 Destroy(wall1.gameObject);
     brokenWall1.SetActive(true);
     drums1.SetActive(false);
	 stage = 2;
	 mapActive = 2;
	 rlRocket.gameObject.SetActive(true);
	 collectionActivation = false;
	 levelActive = 1;
     print("level 1");
     zombieactive1 = 1;
     
	} 
    
    // zombieactive1 is already 1 by now, so only this block can match when group 1 empties. It
    // opens group 2 and breaks wall2.
    if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf==true && collectionActivation==true && zombieactive2==0) {
     wall2Effect.SetActive(false);
     Destroy(wall2.gameObject);
     brokenWall2.SetActive(true);
	 drums2.SetActive(false);
	 mapActive = 3;	
	 stage = 3;
	 rlRocket.gameObject.SetActive(true);
	  print("zombies activated");
	   
	 level[2].SetActive(true);
	 collectionActivation = false;
	 levelActive = 2;
	 zombieactive2 = 1;
	}
	
	 if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf==true && collectionActivation==true && zombieactive3==0) {
	 wall3Effect.SetActive(false);
     Destroy(wall3.gameObject);
     brokenWall3.SetActive(true);
	 mapActive = 4;	
	 stage = 4;
	 drums3.SetActive(false);
	 rlRocket.gameObject.SetActive(true);
	 level[3].SetActive(true);
	 collectionActivation = false;
	 levelActive = 3;
	 zombieactive3 = 1;
	}
	
	       // The last group has no wall or drums to change.
	       if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && level[levelActive].activeSelf==true && collectionActivation==true && zombieactive4==0) {
	 rlRocket.gameObject.SetActive(true);
	 level[4].SetActive(true);
	 collectionActivation = false;
	 levelActive = 4;
	 zombieactive4 = 1;
	}
	  // Once the last group is open, this prints on every frame.
	  if(levelActive == 4)
	  print("Game End!");
}

/// <summary>
/// Unity may call this several times per frame. It draws the blood overlay, crosshair and score,
/// then the level-clear, game-over and health-bar parts, and ends with either the gameplay controls
/// or the pause dialog.
/// </summary>
public void OnGUI(){
GUI.skin = guiSkin;
if(MIniTanksBulletCollision.isDrawBloodTexture==true)
{
print("isDrawBloodTexture");
GUI.DrawTexture(new Rect(Screen.width*0.5f, Screen.height*0.5f, Screen.width*0.5f, Screen.height*0.5f), bloodTex);
}
 


		// Font sizes are set again from the screen width on every call. This replaces the
		// customStyles[2] size set in Start.
		guiSkin.customStyles[2].fontSize = Screen.width/40; 
		guiSkin.customStyles[3].fontSize = Screen.width/10;
		guiSkin.customStyles[4].fontSize = Screen.width/50;
	    guiSkin.customStyles[5].fontSize = Screen.width/40;	
		
	
		if(PlayerProperties.playerHealth > 0 && !isSnipper && !isPause)
		{
			GUI.DrawTexture(new Rect(SW/2-targetPointer.width/3.7f, SH/2-targetPointer.height/3.4f, targetPointer.width/2, targetPointer.height/2), targetPointer);
		}
		
	
		
        	GUI.Label(new Rect(SH*0.03f, SH*0.16f, SH*0.2f, SH*0.2f),"Score : " + score,guiSkin.customStyles[5]);
		GUI.Label(new Rect(SH*0.03f, SH*0.21f, SH*0.2f, SH*0.2f),"Best   : " +   PlayerPrefs.GetInt("bestScore"),guiSkin.customStyles[5]);
if(MIniTanksBulletCollision.isDrawBloodTexture==true)
{
print("isDrawBloodTexture");
GUI.DrawTexture(new Rect(Screen.width*0.5f, Screen.height*0.5f, Screen.width*0.5f, Screen.height*0.5f), bloodTex);
}
		// Runs on every GUI call while the current group has no CapsuleCollider. The explosion
		// flag lets the sound play at most once per 15 seconds, since LevelExplosionTrue clears
		// the block.
		if(level[levelActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0){
		
	    	if(isPlayLevelExplosion==true && levelActive==0) {
	    	if(PlayerPrefs.GetString("SoundOn")=="True")	
	    	{
		    	PlayAudioClip(explosionSound, brokenWall1.transform.position, 1, 50);
		    	}
		    	isPlayLevelExplosion = false;
		    	Invoke("LevelExplosionTrue",15);
	    	}
	    	
	    	    	if(isPlayLevelExplosion==true && levelActive==1)  {
	    	    	if(PlayerPrefs.GetString("SoundOn")=="True")	
	    	{
	    		    	PlayAudioClip(explosionSound, brokenWall2.transform.position, 1, 50);
	    	        }
		    	isPlayLevelExplosion = false;	
		    	Invoke("LevelExplosionTrue",15);
	    	}
	    	if(isPlayLevelExplosion==true && levelActive==2)  { 
	    	if(PlayerPrefs.GetString("SoundOn")=="True")	
	    	{
		    	PlayAudioClip(explosionSound, brokenWall3.transform.position, 1, 50);
		    }
		    	isPlayLevelExplosion = false;	
		    	Invoke("LevelExplosionTrue",15);
	    	}
	    	// zombieActive stays true until ActivateNextZombiesCollection runs, so only one
	    	// ten-second Invoke is pending at a time.
	    	if(zombieActive==false)  {
		    	Invoke("ActivateNextZombiesCollection", 10);
		    	zombieActive=true;
	    	}
	    	
	    	  
			
			
			// Shows the effect on the wall that closes off the cleared group.
			if(levelActive==0)
			{
				wall1Effect.SetActive(true);
			}
				if(levelActive==1)
			{
				wall2Effect.SetActive(true);
			}
				if(levelActive==2)
			{
				wall3Effect.SetActive(true);
			}
			GUI.DrawTexture(new Rect(SH*0.55f, SH*0.05f, SH*0.6f, SH*0.15f), checkpointClear);
		}

// Game over. Movement, radar and the touch controls are switched off, a new best score is saved,
// and two buttons load scene 2 or scene 1.
if(PlayerProperties.playerHealth <= 0)
	{   fpcScript.enabled=false;
	radarScript.enabled=false;
		JoystickBG.SetActive(false);
				JoystickGameObj.SetActive(false);
		touchPad.SetActive(false);
				if(score> bestScore)						
				{
					bestScore = score;
					PlayerPrefs.SetInt("bestScore", bestScore);
					PlayerPrefs.Save();
				}	
	GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
	GUI.DrawTexture(new Rect(SH*0.525f, SH*0.15f, SH*0.65f, SH*0.2f), gameOver);
	if(GUI.Button(new Rect(SW*0.26f, SH*0.45f, SH*0.3f, SH*0.1f),"",guiSkin.customStyles[1])){
	if(PlayerPrefs.GetString("SoundOn")=="True")	
	{
	audio.PlayOneShot(buttonClick, 2);
	}
	StartCoroutine(Load());
	isPause = false;
	Application.LoadLevel(2);
		}
		if(GUI.Button(new Rect(SW*0.56f, SH*0.45f, SH*0.3f, SH*0.1f),"",guiSkin.customStyles[2])){
		if(PlayerPrefs.GetString("SoundOn")=="True")	
	    {
		audio.PlayOneShot(buttonClick, 2);
		}	
		StartCoroutine(Load());
		Application.LoadLevel(1);
		jObjectP.Call("hideInMobi");
		}
	}
	
  	  

  	  
  	  
    // At health exactly 1000 the bar uses currentHealth out of 100, which starts at 100. Otherwise
    // it copies playerHealth and scales it out of 1000. With health 500 and a width of 358, the
    // bar is 0.5 × 358 / 1.23, about 145 pixels. The 999.9999 that a health pickup sets takes the
    // second branch and gives almost a full bar.
    float fillArea;
	
		if(PlayerProperties.playerHealth ==1000)	{
			fillArea = (currentHealth / 100) * btnHealthWidth/1.23f;
		}
		else
		{
		   currentHealth =PlayerProperties.playerHealth;
			fillArea = (currentHealth / 1000) * btnHealthWidth/1.23f;
		}
		
		//bar stretches
		GUI.DrawTexture(new Rect(SH*0.21f, btnHealthY+btnHealthY*0.55f, fillArea, btnHealthHeight-btnHealthHeight*1.6f), clockFG);
		//bar baground
		GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);

// While enemies are stopped, the joystick is hidden and the gameplay controls below are not drawn.
if(SniperEnemyAI.enemiesStop){
		JoystickBG.SetActive(false);
				JoystickGameObj.SetActive(false);

}

	if(!isPause && PlayerProperties.playerHealth >0 && !SniperEnemyAI.enemiesStop) {
	
		DrawGamePlayGUI();
		}
		if(isPause && PlayerProperties.playerHealth >0) {
		DrawPauseDialog();
		}
}

/// <summary>
/// Pausing set the listener volume to 0; each button sets it back to 1, resume and menu only while
/// sound is on.
/// </summary>
public void DrawPauseDialog() {
	// Runs on every GUI call while paused. It turns off the input that DrawGamePlayGUI turns back
	// on once isPause is cleared.
	fpcScript.enabled=false;
	radarScript.enabled=false;
			JoystickBG.SetActive(false);
				JoystickGameObj.SetActive(false);
		touchPad.SetActive(false);
		// Slider sizes follow the health bar's dimensions.
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth*0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight=btnHealthHeight;
		
		GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
	guiSkin.customStyles[0].fontSize = Screen.width/10; 


			GUI.DrawTexture(new Rect(SH*0.525f, SH*0.15f, SH*0.65f, SH*0.2f), pause);
	// Clearing isPause lets Update check groups again and makes OnGUI draw the gameplay controls,
	// which enables input again.
	if(GUI.Button(new Rect(SW*0.16f, SH*0.45f, SH*0.3f, SH*0.1f),"",guiSkin.customStyles[0])){
	if(PlayerPrefs.GetString("SoundOn")=="True")
		AudioListener.volume=1;
	if(PlayerPrefs.GetString("SoundOn")=="True")	
	{audio.PlayOneShot(buttonClick, 2);}
	Share.DisplayAdmob();
	isPause = false;
	isAdsPause = true;
	 
		}
	if(GUI.Button(new Rect(SW*0.41f, SH*0.45f, SH*0.3f, SH*0.1f),"",guiSkin.customStyles[1])){
		AudioListener.volume=1;
	if(PlayerPrefs.GetString("SoundOn")=="True")	
	{audio.PlayOneShot(buttonClick, 2);}	
	StartCoroutine(Load());
	isPause = false;
		
	Application.LoadLevel(2);
		isAdsPause = true;
		}
	if(GUI.Button(new Rect(SW*0.66f, SH*0.45f, SH*0.3f, SH*0.1f),"",guiSkin.customStyles[2])){
	audio.PlayOneShot(buttonClick, 2);
	if(PlayerPrefs.GetString("SoundOn")=="True")	
	{AudioListener.volume=1;}	
	StartCoroutine(Load());
	isPause = false;
	Application.LoadLevel(1);
		isAdsPause = true;
		}
}

/// <summary>
/// Draws the scope, weapon buttons, ammo counts and the fire and pause buttons, and starts a shot
/// when fire is held. It also enables movement, radar and the touch controls on every call.
/// </summary>
public void DrawGamePlayGUI() {

	// With the gun, scope mode narrows the field of view to 10 and stretches the scope overlay
	// over the screen. The other weapons keep the crosshair. Outside scope mode the field of view
	// is 40.
	if(isSnipper == true) {
		if(SelWeapon == WEAPON_GUN) {
			GetComponent<Camera>().fieldOfView = 10;
			GUI.DrawTexture(new Rect(0, 0, SW, SH), snipper, ScaleMode.StretchToFill);

		}
		else {
			GUI.DrawTexture(new Rect(SW/2-targetPointer.width/3.7f, SH/2-targetPointer.height/3.4f, targetPointer.width/2, targetPointer.height/2), targetPointer);
		}

		
	}
	else {
		GetComponent<Camera>().fieldOfView = 40;
	}
		 if(GUI.Button(new Rect(SW - SH*0.146f,  SH*0.401f, SH*0.128f, SH*0.128f), texSnipper,guiSkin.customStyles[5])){
	 	// The scope can't be toggled until the gun's reload time has passed.
	 	if(Time.time>timeReload) {
		isSnipper = !isSnipper;
		 }
		
	}
	fpcScript.enabled=true;
	radarScript.enabled=true;
		JoystickBG.SetActive(true);
				JoystickGameObj.SetActive(true);
		touchPad.SetActive(true);
		

	//Buttons for weapon
	if(GUI.Button(new Rect(SH*0.03f, SH*0.27f, SH*0.23f, SH*0.116f), texDifGun,guiSkin.customStyles[5])) {
		SelWeapon = WEAPON_TT;
		isSnipper = false;	
		changeWeapon();
	}
	if(GUI.Button(new Rect(SH*0.03f, SH*0.575f, SH*0.23f, SH*0.116f), texSecGun,guiSkin.customStyles[5])) {
		SelWeapon = WEAPON_GUN;
		changeWeapon();
	}
	if(GUI.Button(new Rect(SH*0.03f, SH*0.42f, SH*0.23f, SH*0.116f), texRL,guiSkin.customStyles[5])) {
		SelWeapon = WEAPON_RL;
		changeWeapon();
		isSnipper = false;
	}
	
	
	GUI.Label(new Rect(SH*0.15f, SH*0.34f, SH*0.25f, SH*0.25f), "" + DplayerGunBurst +" / ∞",guiSkin.customStyles[4]);
	GUI.Label(new Rect(SH*0.15f, SH*0.48f, SH*0.25f, SH*0.25f), "" + counterRL +" / 8",guiSkin.customStyles[4]);
	GUI.Label(new Rect(SH*0.13f, SH*0.645f, SH*0.25f, SH*0.25f), "" + playerGunBurst +" / " + countReload,guiSkin.customStyles[4]);
		// && binds tighter than ||, so the Z key fires on its own, while a touch or click must be
		// held inside rectFire.
		if(rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0) || Input.GetKey(KeyCode.Z)) {
			istexFire = false;
			// The pistol fires only with rounds left and its fire animation stopped. The animation
			// length is what spaces out its shots.
			if(SelWeapon == WEAPON_TT && DtimeReload >= 0 && DplayerGunBurst >0 && SPlayerProperties.GunTT.animation.isPlaying == false) {
				
				gameObject.layer = 1;
				gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
				StartCoroutine(CameraJerk());
							}
				
			// The gun needs its reload time passed, reserve not below 0, rounds in the magazine,
			// and its animation idle.
			if(SelWeapon == WEAPON_GUN && Time.time>timeReload && countReload >= 0 && playerGunBurst >0 && SPlayerProperties.GunMachine.animation.isPlaying == false)  {
				
				gameObject.layer = 1;
				gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
				StartCoroutine(CameraJerk());
			}
			
			// The launcher allows at most one action per whole second. When empty it plays the
			// empty click; otherwise it starts a shot.
			if(SelWeapon == WEAPON_RL) {			
				if(counterRL <= 0 && Time.time>DFireTime) {
				DFireTime = (int)(Time.time+1);
				    
		if(PlayerPrefs.GetString("SoundOn")=="True")	
	     {AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);}
				} else {
					if(Time.time>DFireTime) {
						DFireTime = (int)(Time.time+1);
				
						StartCoroutine(CameraJerk());
					}
				}		
			}
			
			  // While firing, the pressed fire texture is drawn 5 pixels up and left and a little
			  // larger.
			  if(istexFire==false) {
		  		istexFire = true;
		  		GUI.DrawTexture(new Rect(SW - SH*0.237f-5, SH*0.7f-5, SH*0.236f, SH*0.236f), texFire);	
		      } else {
		      	GUI.DrawTexture(new Rect(SW - SH*0.237f, SH*0.7f, SH*0.216f, SH*0.216f), texFire);	
			  }	
			  
	 		 istexFire=true;
		}else{
		  istexFire=true;
      	}
     	if(istexFire==false) {
	  		istexFire = true;
	  		GUI.DrawTexture(new Rect(SW - SH*0.237f-5, SH*0.7f-5, SH*0.236f, SH*0.236f), texFire);	
	      } else {
	      	GUI.DrawTexture(new Rect(SW - SH*0.237f, SH*0.7f, SH*0.216f, SH*0.216f), texFire);	
		  }	

	if (PlayerProperties.playerHealth >0) {
	
		// The Escape key also pauses. Pausing mutes the listener until a pause-dialog button
		// restores it.
		if(GUI.Button(new Rect(SW*0.02f, SH*0.04f, SH*0.108f, SH*0.108f), texPause,guiSkin.customStyles[5]) || Input.GetKeyDown(KeyCode.Escape)) {
		if(PlayerPrefs.GetString("SoundOn")=="True")	
	    {
		audio.PlayOneShot(buttonClick, 2);
		}
			isPause = true;
					AudioListener.volume=0;
			if(isAdsPause==true)
			{
				isAdsPause=false;
			}
		}
	}
}
/// <summary>
/// Coroutine that carries out one shot for the selected weapon. Each branch moves the character's
/// height relative to this transform as a recoil. It only yields when a rocket reload waits one
/// second, so otherwise it finishes within the frame it starts.
/// </summary>
public IEnumerator CameraJerk () {

	if(SelWeapon == WEAPON_GUN) {


	   SPlayerProperties.GunMachine.animation.Play("Fire");
	    if(PlayerPrefs.GetString("SoundOn")=="True")	
	    {
	   AudioSource.PlayClipAtPoint(FireSound, transform.position);}
		
	   // The magazine is checked again here. If it is empty, the gun plays its animation and sound
	   // but no hit is checked.
	   if(playerGunBurst > 0) {
	   	playerGunBurst--;
	   	checkHit();
		  Vector3 gunCharacterPosition = character.transform.position;
		  gunCharacterPosition.y = transform.position.y + 0.05f;
		  character.transform.position = gunCharacterPosition;
		}
		
			
		
		// An empty magazine reloads at once, but only while reserve rounds remain.
		if(Time.time > timeReload) {
			if(playerGunBurst <= 0 && countReload > 0) {
				ReloadWeapon();
			}
		}
				}
	
	
	
	
	if(SelWeapon == WEAPON_TT) {
		// Half a second ahead, truncated: a shot at 3.8 stores 4.
		DFireTime = (int)(Time.time+0.5f);
			
		if(DplayerGunBurst > 0) {
			SPlayerProperties.GunTT.animation.Play("TTFire");
			AudioSource.PlayClipAtPoint(TTFireSound, transform.position);
			checkHit();
			Vector3 ttCharacterPosition = character.transform.position;
			ttCharacterPosition.y = transform.position.y;
			character.transform.position = ttCharacterPosition;
			DplayerGunBurst--;
			
			// The pistol refills as soon as its last round is spent, without a timed delay.
			if(DplayerGunBurst <= 0) {
				ReloadWeapon();
			}
		}
		
		gameObject.layer = 2;
		gameObject.layer = LayerMask.NameToLayer("Default");
	}
	
	
	
	
	if(SelWeapon == WEAPON_RL) {
		// A copy of rlRocket is launched with a force in this transform's local space, mostly
		// along +z. The rocket in the scene is hidden for one second while it reloads.
		rocket.rigidbody.isKinematic=false;
		counterRL--;
		
		prefebRLPartical.gameObject.SetActive(true);
		prefebRL =Instantiate(rlRocket, rlRocket.transform.position, rlRocket.transform.rotation) as GameObject;
		prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(-75,75,5000)));
	    	
	     Vector3 rlCharacterPosition = character.transform.position;
	     rlCharacterPosition.y = transform.position.y+0.035f;
	     character.transform.position = rlCharacterPosition;
		if(rlGunBurst > 0) {
	   		checkHit();
	   		print("true");
	   	rlGunBurst--;
		}


		
		if(rlGunBurst <= 0) {

			rlRocket.gameObject.SetActive(false);
			ReloadWeapon();
				rocket.rigidbody.isKinematic=true;

				 yield return new WaitForSeconds (1);
				 rlRocket.gameObject.SetActive(true);
		}
		
		// This check runs after the wait, so the last rocket is shown again and then hidden in the
		// same step.
		if(counterRL == 0) {
				 rlRocket.gameObject.SetActive(false);
		}
	}
	
}

/// <summary>
/// Hides all three weapon models, then shows the selected one. The pistol and gun appear only once
/// the reload time has passed, so switching during a reload leaves no model shown.
/// </summary>
public void changeWeapon() {
	SPlayerProperties.GunTT.SetActive(false);
	SPlayerProperties.GunMachine.SetActive(false);
	SPlayerProperties.RL.SetActive(false);
	isRL = false;
	if(SelWeapon == WEAPON_RL) {
		isRL = true;
		SPlayerProperties.RL.SetActive(true);
	}
	
	if(SelWeapon == WEAPON_TT && Time.time>timeReload) {
		PlayerPrefs.SetInt("SelectedGun", 1);
		PlayerPrefs.Save();
		SPlayerProperties.GunTT.SetActive(true);
}

	if(SelWeapon == WEAPON_GUN && Time.time>timeReload) {
		SPlayerProperties.GunMachine.SetActive(true);
	}
}
/// <summary>
/// Refills the current weapon. Only the gun sets a delay (timeReload) and spends reserve rounds: 90
/// becomes 60, then 30, then 0.
/// </summary>
public void ReloadWeapon () {
if(SelWeapon == WEAPON_GUN) {
		if(PlayerPrefs.GetString("SoundOn")=="True")	
	    {AudioSource.PlayClipAtPoint(ReloadSound, transform.position);}
				SPlayerProperties.GunMachine.animation.Play("Reload");
		timeReload = (int)(Time.time+4);
		isReloadSec = true;
		countReload -= 30;
		playerGunBurst = 30;
		

	}
	if(SelWeapon == WEAPON_TT) {
		SPlayerProperties.GunTT.animation.Play("TTReload");
		DplayerGunBurst = 8;
	}
	
	if(SelWeapon == WEAPON_RL) {
			prefebRLPartical.gameObject.SetActive(false);
		rlGunBurst = 1;
	}
	
}


/// <summary>
/// Casts a ray through the centre of the main camera's view. For bullets, it loads the hit object's
/// remaining hits (2 if new), calls the handler for the tag, and stores the count back. Example:
/// the first shot on a rifle enemy leaves 1; the second reaches 0, kills it, and stores 2. Objects
/// with other tags also get an entry.
/// </summary>
public void checkHit() {
	Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
	
	//See if it hits anythingv
	if (Physics.Raycast(ray, out hit)) {
		if(SelWeapon == WEAPON_TT || SelWeapon == WEAPON_GUN) {
			Debug.DrawLine(transform.position, hit.point, Color.red);
            print( hit.collider.tag);
		    enemyPower = enemyPowers.ContainsKey(hit.collider.gameObject) ? (int)enemyPowers[hit.collider.gameObject] : 2;
		    switch (hit.collider.tag) {
			  case "StaticEnemyRifle":
				HitStaticEnemyRifle();
			  break;
			  case "StaticEnemyGun":
				HitStaticEnemyGun();
			  break;
			  case "PatrolEnemy":
				HitStaticEnemyRifle();
			  break;
			  case "SniperLyingEnemy":
				HitSniperLyingEnemy();
			  break;
			  case "SniperEnemy":
				HitSniperEnemy();
			  break;
			 
			  case "Metal":
				 GameObject metalE = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
					Destroy(metalE, 1);
					
					AudioSource.PlayClipAtPoint(metalSound, transform.position);
			  break;
			  case "TankBody":
				 GameObject metalEbarrel = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
					Destroy(metalEbarrel, 1);
					
					AudioSource.PlayClipAtPoint(metalSound, transform.position);
			  break;
			  case "Concrete":
				 GameObject concreteE = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
					Destroy(concreteE, 0.7f);
					
					AudioSource.PlayClipAtPoint(concreteSound, transform.position);
			  break;
			  case "Building":
				 GameObject buildingE = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
					Destroy(buildingE, 0.7f);
					
					AudioSource.PlayClipAtPoint(concreteSound, transform.position);
			  break;
			  case "Dirt":
				 GameObject dirtE = (GameObject)Instantiate(dirtEffect, hit.point, transform.rotation);
					Destroy(dirtE, 1);
			  break;
			  case "Health":
				 // A health pickup is used by shooting it. It sets health just under 1000 and
				 // hides the pickup.
				 PlayerProperties.playerHealth = 999.9999f;
				hit.collider.gameObject.SetActive(false);
			  break;
			  default :                       
			   break;
			}
			enemyPowers[hit.collider.gameObject] = enemyPower;
		} 
		// Rockets ignore walls and buildings. A tank body is removed after ten seconds and HitTank
		// is called.
		if(SelWeapon == WEAPON_RL) {
			Debug.DrawLine(transform.position, hit.point, Color.red);

		    switch (hit.collider.tag) {
			  case "wall1":
				return;
			  case "wall2":
				return;
			  case "wall3":
				return;
			  case "TankBody":
				Destroy(hit.collider.gameObject, 10.0f);
			   HitTank();
			  return;
			  case "Building":
			 
			  return;
			}
		}
	}
}

public void CheckpointClear() {
}

/// <summary>
/// Shows a blood effect for half a second and takes one hit away. On a kill it turns off the
/// collider so later rays pass through, adds 10 to score, and picks one of two death animations
/// (Random.Range with ints gives 0 or 1). It freezes the body and destroys it once the animation
/// has had time to play.
/// </summary>
public void HitStaticEnemyRifle() {
	GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
	Destroy(hitEffect, 0.5f);
	enemyPower--;
	
			
	if(enemyPower == 0) {
		hit.collider.enabled = false;	   
		score +=10;
		
		int deathAnimation = Random.Range(0, 2);
              if(deathAnimation == 1){
			  PlayAudioClip(enemyDie1, hit.point,1,15);
						
                    hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
                    hit.collider.animation["Daying_on_back"].speed = 0.5f;
                    hit.collider.gameObject.animation.Play("Daying_on_back");
					hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					
					Destroy(hit.collider.gameObject, 2.3f);
				} else {
								
						PlayAudioClip(enemyDie2, hit.point,1,25);
						
                    hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
                    hit.collider.animation["Daying_on_belt"].speed = 0.4f;
                    hit.collider.gameObject.animation.Play("Daying_on_belt");
					hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					
					Destroy(hit.collider.gameObject, 3.55f);
               
				}
		enemyPower = 2;
		
	}
	
}

/// <summary>
/// Same flow as the rifle enemy, using the machine-gunner's death animations and one extra die
/// sound on this object.
/// </summary>
public void HitStaticEnemyGun() {
	GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
	Destroy(hitEffect, 0.5f);
	enemyPower--;
	if(enemyPower == 0) {
		hit.collider.enabled = false;
	audio.PlayOneShot(enemyDie1, 2);			

		score +=10;
		
		int deathAnimation = Random.Range(0, 2);
              if(deathAnimation == 1){
					 PlayAudioClip(enemyDie1, hit.point,1,15);
						
                    hit.collider.gameObject.animation["MG_Die_on_back"].layer = 3;
                    hit.collider.animation["MG_Die_on_back"].speed = 0.5f;
                    hit.collider.gameObject.animation.Play("MG_Die_on_back");
					hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                    
                    	Destroy(hit.collider.gameObject, 2.3f);
				} else {
						PlayAudioClip(enemyDie2, hit.point,1,25);
						
                    hit.collider.gameObject.animation["MG_Die_on_belt"].layer = 4;
                    hit.collider.animation["MG_Die_on_belt"].speed = 0.8f;
                    hit.collider.gameObject.animation.Play("MG_Die_on_belt");
					hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					
					Destroy(hit.collider.gameObject, 3.55f);
                    
				}

		
		
		enemyPower = 2;
		
	}
	
}

/// <summary>
/// A lying sniper has a single death animation and is removed after two seconds.
/// </summary>
public void HitSniperLyingEnemy() {
	GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
	Destroy(hitEffect, 0.5f);
	enemyPower--;
	if(enemyPower == 0) {
		hit.collider.enabled = false; 
				audio.PlayOneShot(enemyDie1, 2);			
		score +=10;
		
					PlayAudioClip(enemyDie1, hit.point,1,15);
						
                    hit.collider.gameObject.animation["Daying_lying"].layer = 3;
                    hit.collider.animation["Daying_lying"].speed = 0.2f;
                    hit.collider.gameObject.animation.Play("Daying_lying");
					hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                    
                    	Destroy(hit.collider.gameObject, 2);
				
		enemyPower = 2;
		
	}
	
}

/// <summary>
/// A sniper is destroyed at once, and a ragdoll prefab is placed at the hit point for five seconds.
/// Destroy is deferred to the end of the frame, so the rotation read after it is still valid.
/// </summary>
public void HitSniperEnemy() {
	GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
	Destroy(hitEffect, 0.5f);
	enemyPower--;
	if(enemyPower == 0) {
		hit.collider.enabled = false;
						audio.PlayOneShot(enemyDie1, 2);			

		score +=10;
					PlayAudioClip(enemyDie2, hit.point,1,15);
						Destroy(hit.collider.gameObject);	
						GameObject deadEnemyProp = (GameObject)Instantiate(enemyRegdollPrefab, hit.point, hit.collider.gameObject.transform.rotation);
						Destroy(deadEnemyProp, 5);
               enemyPower = 2;
	}
	
}

public void HitTank() {
	
}
/// <summary>
/// Spawns smoke and fire at the object from the last raycast, so it relies on hit having been set.
/// </summary>
public void BuildingFire() {
	Instantiate(prefabBuildingSmoke, hit.collider.transform.position,hit.collider.transform.rotation);
	Instantiate(prefabBuildingFire, hit.collider.transform.position,hit.collider.transform.rotation);
}

/// <summary>
/// Called ten seconds after a group is cleared. It lets Update open the next group and allows OnGUI
/// to schedule this call again.
/// </summary>
public void ActivateNextZombiesCollection () {
	collectionActivation = true;	
	zombieActive=false;
}
/// <summary>
/// Raises the birds flag and schedules itself again in 15 seconds. The flag is never cleared in
/// this class.
/// </summary>
public void ForBirdsAudio () {

	isPlayBirdsAudio=true;
	Invoke("ForBirdsAudio",15);
}
public void ForCrowAudio () {
	isPlayCrowAudio=true;
	Invoke("ForCrowAudio",20);
}
public void ForWindCrossingAudio () {

	isPlayWindCrossingAudio=true;
	Invoke("ForWindCrossingAudio",9);
}
/// <summary>
/// Setting health to 0 makes the next OnGUI call show the game-over screen.
/// </summary>
public void GameEndWrongly () {
	PlayerProperties.playerHealth=0;
}
public void LevelExplosionTrue () {
	isPlayLevelExplosion=true;
}

/// <summary>
/// Plays a clip from a temporary object at the given position, with minDistance set to the given
/// distance, and destroys that object once the clip has finished. The clip is also played on this
/// object's own AudioSource at volume 2.
/// </summary>
public AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume, float distance)
{	
	// Create a temporary game object to house our audio source
	GameObject audioObject = new GameObject("One shot audio");	

	// Set the temporary game object's starting position
  audioObject.transform.position = position;
	// Create the AudioSource
	AudioSource source = audioObject.AddComponent<AudioSource>();
	source.clip = clip;
	source.volume = volume;
	source.minDistance = distance;

	// Play the sound
	source.Play();
	
		audio.PlayOneShot(clip, 2);
	// Destroy the temporary game object when the clip is done playing	
	Destroy (audioObject, clip.length);
	return source;
}
/// <summary>
/// Shows the large Android activity indicator. WaitForSeconds(0) only yields once; callers start
/// this coroutine just before loading a scene.
/// </summary>
public IEnumerator Load() {
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	Handheld.StartActivityIndicator();
	
 
	yield return new WaitForSeconds(0);
	 
}
}
