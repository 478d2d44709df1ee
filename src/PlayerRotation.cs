/*
 * Runs the player's weapon handling and the on-screen interface: HUD, touch firing, weapon
 * buttons, scope, and the pause and game-over menus. Start loads the GUI textures and the saved
 * weapon choice, and it must run before OnGUI, which draws those textures. Firing goes from the
 * touch area in OnGUI, through CameraJerk or directly, to checkHit, which raycasts from the screen
 * centre and applies effects by collider tag. Health lives in the static
 * PlayerProperties.playerHealth, which Update and OnGUI read to switch to game over. Menu buttons
 * load level 0 or 1 and call the Android activity taken in Start.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerRotation : MonoBehaviour
{
	public float speed = 0.8f;

	[NonSerializedAttribute()]
	public static float rotationSpeed = 130f;
	/// <summary>
	/// Scratch value for checkHit: it is loaded from enemyPowers or defaults to 2, decremented,
	/// then stored back.
	/// </summary>
	public int enemyPower = 2;
	// Hits still needed by each Enemy1 shot so far; checkHit loads and stores enemyPower here.
	Hashtable enemyPowers = new Hashtable();
	public GameObject prefebFireEffect ;
	public GameObject prefebMetal ;
	public GameObject prefebWood ;
	public GameObject prefebTerrain ;
	public GameObject rlRocket ;
	public GameObject prefebRLPartical ;
	public GameObject gunFireFlamePos ;
	public GameObject gunFireFlame ;
	GameObject prefebRL ;
	public GameObject prefabExplosion ;
	public GameObject enemyRegdollPrefab ;
	public GameObject enemyFirePos ;
	Vector2 touchDeltaPosition ;
	public object ScratchY ;
	public object ScratchX ;
	/// <summary>
	/// playerGunBurst and countReload only appear in a HUD label. DplayerGunBurst holds the TT
	/// rounds left, spent by CameraJerk and refilled to 8 by ReloadWeapon.
	/// </summary>
	public int playerGunBurst = 30;
	public int DplayerGunBurst = 8;
	public int rlGunBurst = 1;
	public int timeReload ;
	public int DtimeReload ;
	/// <summary>
	/// Time.time before which the next TT shot or rocket is blocked, held in whole seconds.
	/// </summary>
	public int DFireTime;
	public int countReload = 90;
	/// <summary>
	/// Rockets left. The RL button selects the weapon only while this is above zero, and each
	/// rocket fired lowers it.
	/// </summary>
	public int counterRL = 2;

	public RaycastHit hit ;
	public bool isLog ;
		[NonSerializedAttribute()]
	public static bool isSnipper ;
	public bool isPause ;
	public bool isRL ;
	public bool isReloadSec ;
	public bool isReloadDef ;
	public bool isReloadRL ;
	[NonSerializedAttribute()]
	public static bool isRocketFire ;
	public bool istexFire = true ;
	public bool isAdsPause = true;
	public Texture snipper ;
	public GUIText uiText ;
	public PlayerProperties SPlayerProperties ;
	public AudioClip ReloadSound ;
	public AudioClip FireSound ;
	public AudioClip TTFireSound ;
	public AudioClip EmptyBurstSound ;
	public AudioClip RLFireSound ;
	public AudioClip woodSound ;
	public AudioClip metalSound ;
	public AnimationClip aniFire ;
	public AnimationClip aniReload ;
	public AnimationClip aniGetHit ;
	public GUISkin guiSkin ;
	Texture texPause ;
	Texture texFire ;
	Texture texReload ;
	Texture texSnipper ;
	Texture texRL ;
	Texture texSecGun ;
	Texture texDifGun ;
	Texture texStand ;
	Texture texSit ;
	Texture targetPointer ;
	Texture texDReload ;
	Texture clockBG ;
	Texture clockFG ;
	Texture texResume ;
	Texture texRestart ;
	Texture texMenu ;
	Texture texBG ;
	public float clockFGMaxWidth ;
	public float currentHealth ;
	/// <summary>
	/// Screen size is read once, when the component is created. Every layout rect is built from it,
	/// mostly as multiples of SH, so the HUD scales with screen height.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;
	
	private float startTime;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	public GameObject cameraPos ;
	public Vector3 cameraVec ;

	/// <summary>
	/// Ids compared against SelWeapon. Update uses 0 on death to mean no weapon.
	/// </summary>
	public int WEAPON_TT = 1 ;
	public int WEAPON_GUN = 2 ;
	public int WEAPON_RL = 3 ;
	public int SelWeapon ;
	
	Rect rectFire ;
	public CharacterController character ;
	[NonSerializedAttribute()]
	public static AndroidJavaClass pluginClassP ;
	[NonSerializedAttribute()]
	public static AndroidJavaObject jObjectP ;
	
	public PlayerRotation ()
	{
		SelWeapon = WEAPON_TT ;
	}
	
	public virtual void Start ()
	{
		SelWeapon = WEAPON_TT ;
		pluginClassP = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jObjectP = pluginClassP.GetStatic<AndroidJavaObject>("currentActivity");
		// Touch positions have their origin at the bottom left while GUI rects use the top left,
		// so y = 0.084 SH here covers the same band as the fire texture drawn at 0.7 SH. For
		// SH = 480 the touch area spans 40 to 144 px from the bottom.
		rectFire = new Rect(SW-SH*0.237f,SH-SH*0.916f,SH*0.216f,SH*0.216f);
		cameraVec = cameraPos.transform.position ;
		// Applies the saved SelectedGun choice to the gun objects held by PlayerProperties.
		SPlayerProperties.loadPlayerProperties();
		// Must run before the next line and before OnGUI, because clockFG and every HUD texture
		// stay null until loaded here.
		loadResources ();
		startTime = 10f;
		clockFGMaxWidth = clockFG.width ;
		// While playerHealth is exactly 1000, OnGUI fills the bar from this 0 to 100 value. Once
		// health changes, OnGUI overwrites it with playerHealth.
		currentHealth = 100;

		// For SH = 480: width (int)159.36 = 159, height (int)20.64 = 20, and x and y (int)9.6 = 9.
		btnHealthWidth = (int)(SH*0.332f);
		btnHealthHeight = (int)(SH*0.043f);
		btnHealthX = (int)(SH*0.02f);
		btnHealthY = (int)(SH*0.02f);
		
		// For an 800 x 480 screen the sizes are 16, 26 and 40.
		guiSkin.customStyles[0].fontSize = (int)(SH*0.035f);
		guiSkin.customStyles[1].fontSize = (int)(SH*0.055f);
		guiSkin.customStyles[2].fontSize = (int)(SW*0.05f);
	}
	
	// load resources using in GUI 	
	public virtual void loadResources ()
	{
		 texPause = (Texture)Resources.Load("texPause",typeof(Texture));
		 texFire = (Texture)Resources.Load("texFire",typeof(Texture));
		 texReload = (Texture)Resources.Load("texReload",typeof(Texture));
		 texSnipper = (Texture)Resources.Load("texSnipper",typeof(Texture));
		 texRL = (Texture)Resources.Load("texRL",typeof(Texture));
		 texSecGun = (Texture)Resources.Load("texSecGun",typeof(Texture));
		 texDifGun = (Texture)Resources.Load("texDifGun",typeof(Texture));
		 texStand = (Texture)Resources.Load("texStand",typeof(Texture));
		 texSit = (Texture)Resources.Load("texSit",typeof(Texture));
		 targetPointer = (Texture)Resources.Load("targetPointer",typeof(Texture));
		 texDReload = (Texture)Resources.Load("texDReload",typeof(Texture));
		 clockBG = (Texture)Resources.Load("clockBG",typeof(Texture));
		 clockFG = (Texture)Resources.Load("clockFG",typeof(Texture));
		 texResume = (Texture)Resources.Load("texResume",typeof(Texture));
		 texRestart = (Texture)Resources.Load("texRestart",typeof(Texture));
		 texMenu = (Texture)Resources.Load("texMenu",typeof(Texture));
		 texBG = (Texture)Resources.Load("texBG",typeof(Texture));
		
	}
	
	public virtual void Update ()
	{
		Transform MyCameraFollow = GameObject.Find("Main Camera").transform;
		
		// Escape, which is the Android back key, pauses the game. While paused, Update returns
		// early, so the death check below does not run.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			isPause = true;
			if(isAdsPause)
			isAdsPause = false;
		}
		if (isPause)
			return;
		
		// SelWeapon 0 makes changeWeapon hide the TT gun without showing it again. OnGUI then
		// shows game over rather than the pause menu, because its health check returns first.
		if (PlayerProperties.playerHealth <= 0)
		{
			SelWeapon=0;
			changeWeapon();
			isPause = true;
		}
		
	}
	
	// GUI functions
	public virtual void OnGUI()
	{
		GUI.skin = guiSkin ;
		
		if (PlayerProperties.playerHealth > 0 && !isSnipper)
			GUI.DrawTexture(new Rect(SW / 2 - targetPointer.width / 3.7f, SH / 2 - targetPointer.height / 3.4f, targetPointer.width/2, targetPointer.height/2), targetPointer);
		
		
		
		//---------------------------------For Game Over-------------------
		
		if (PlayerProperties.playerHealth <= 0)
		{
			// Game over covers the screen and leaves OnGUI through the return below, so neither
			// the HUD nor the pause menu is drawn.
			GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
			GUI.Label(new Rect(SH*0.5f,SH*0.25f,SH*0.5f,SH*0.2f),"Game Over",guiSkin.customStyles[2]);
			
			
			if(GUI.Button(new Rect(SW*0.36f ,SH*0.4f,SH*0.151f,SH*0.196f),texRestart,guiSkin.customStyles[0]))
			{
				// The coroutine runs to its first yield inside StartCoroutine, so the activity
				// indicator is up before LoadLevel is called. jObjectP is the activity that Start
				// takes.
				StartCoroutine(Load());
				jObjectP.Call("hideInMobi");
				Application.LoadLevel(1);
			}
			
			
			if(GUI.Button(new Rect(SW*0.6f ,SH*0.4f,SH*0.15f,SH*0.196f),texMenu,guiSkin.customStyles[0]))
			{
				StartCoroutine(Load());
				Application.LoadLevel(0);
				jObjectP.Call("hideInMobi");
			}
			
			return;
		}
		//--------------
		
		
		
		if (!isPause){
			//---------------------------Sound Setting-----------------	
			
			if(GameObject.Find("Apache(Clone)") && (GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled == false && PlayerPrefs.GetString("SoundOn")=="True") )
			{
				// The helicopter sound follows the SoundOn preference on every GUI pass: "True"
				// turns it on, "False" turns it off and other values leave it unchanged. This is
				// also what turns it back on after the pause menu mutes it.
				GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled = true; 
			}
			
			if((PlayerPrefs.GetString("SoundOn")=="False") && GameObject.Find("Apache(Clone)"))
			{
				GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled = false; 
			}
			
			float fillArea ;
			// Both branches give the filled fraction of the bar. For SH = 480 a full bar is 159 /
			// 1.23 ≈ 129 px, and 500 health gives about 65 px.
			if(PlayerProperties.playerHealth==1000)
			{
				fillArea = (currentHealth/100)*btnHealthWidth/1.23f ;
			}
			else
			{
				currentHealth = PlayerProperties.playerHealth ;
				fillArea = (currentHealth/1000)*btnHealthWidth/1.23f ;
			}
			// The fill rect has a negative height. With SH = 480 it starts at y = 9 × 2.8 = 25.2
			// with height 20 − 32 = −12, so it spans y 13.2 to 25.2 inside the 9 to 29 background.
			GUI.DrawTexture(new Rect (SH*0.059f, btnHealthY + btnHealthY*1.8f, fillArea , btnHealthHeight - btnHealthHeight*1.6f), clockFG);
			GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth , btnHealthHeight), clockBG);
			
			// GUI.Button is evaluated first, so the button is drawn and takes the click even with
			// no rockets left. Only the weapon change depends on counterRL.
			if(GUI.Button(new Rect(SH*0.02f ,SH*0.133f ,SH*0.23f,SH*0.116f), texRL,guiSkin.customStyles[0])&& counterRL>0)
			{
				SelWeapon = WEAPON_RL ;
				changeWeapon();
			}
			
			
			GUI.Label(new Rect(SH*0.14f ,SH*0.215f,SH*0.25f,SH*0.25f),counterRL+"/10",guiSkin.customStyles[0]);
			
			if(GUI.Button(new Rect(SH*0.02f ,SH*0.302f,SH*0.23f,SH*0.116f), texSecGun,guiSkin.customStyles[0]))
			{
				SelWeapon = WEAPON_GUN ;
				changeWeapon();
			}
			
			GUI.Label(new Rect(SH*0.105f ,SH*0.385f,SH*0.25f,SH*0.25f),playerGunBurst+"/"+countReload,guiSkin.customStyles[0]);
			
			if(GUI.Button(new Rect(SH*0.02f ,SH*0.472f ,SH*0.23f,SH*0.116f), texDifGun,guiSkin.customStyles[0]))
			{
				SelWeapon = WEAPON_TT ;
				changeWeapon();
			}
			
			GUI.Label(new Rect(SH*0.15f ,SH*0.555f,SH*0.25f,SH*0.25f),DplayerGunBurst+"/",guiSkin.customStyles[0]);
			GUI.Label(new Rect(SH*0.205f ,SH*0.55f,SH*0.25f,SH*0.25f),"∞",guiSkin.customStyles[1]);
			
			
			
			// this.camera reads the Camera on the same object. The scope narrows its field of view
			// from 40 to 10.
			if(isSnipper)
			{
				this.camera.fieldOfView = 10;
				
				GUI.DrawTexture(new Rect(0,0,SW,SH),snipper, ScaleMode.StretchToFill);
			}
			else
			{
				this.camera.fieldOfView = 40;
			}
			
			
			
			if(GUI.Button(new Rect(SW-SH*0.146f ,SH*0.401f,SH*0.128f,SH*0.128f), texSnipper,guiSkin.customStyles[0])){
				
				
				// Toggling the scope also selects the machine gun, and it only works once
				// Time.time passes timeReload.
				if( Time.time > timeReload)
				{
					isSnipper = !isSnipper;
					SelWeapon = WEAPON_GUN ;
					changeWeapon();
				}
				
			}
			
			// Every touch inside the fire area can attempt a shot. Each touch also rewrites
			// istexFire, so the pressed look depends on whether the last touch is inside the area.
			for(int i = 0; i < Input.touchCount; i++)
			{
				
				if(rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount>0 ){
					istexFire = false;
					// The TT fires only with rounds left and no TT animation playing, so the fire
					// and reload animations block the next shot. CameraJerk adds the DFireTime
					// check.
					if(SelWeapon == WEAPON_TT && DtimeReload>=0 && DplayerGunBurst>0 && !SPlayerProperties.GunTT.animation.isPlaying)
					{
						CameraJerk();
					}
					// A rocket blocks further rockets until Time.time passes the next whole
					// second; a shot at 3.7 blocks until 4.
					if(SelWeapon == WEAPON_RL && counterRL>0 && Time.time > DFireTime)
					{
						DFireTime = (int)Time.time + 1;
						counterRL--;
						StartCoroutine(checkHit());
					}
				}
				else
					istexFire = true;
				
			}
			// The pressed texture sits 5 px up and left and is SH × 0.02 larger. istexFire is
			// reset, so the next pass draws it unpressed unless a touch sets it again.
			if( !istexFire)
			{
				istexFire = true;
				GUI.DrawTexture(new Rect(SW-SH*0.237f-5,SH*0.7f-5,SH*0.236f,SH*0.236f), texFire);
			}
			else
				GUI.DrawTexture(new Rect(SW-SH*0.237f,SH*0.7f,SH*0.216f,SH*0.216f), texFire);
			
			
			
		}
		if (PlayerProperties.playerHealth > 0)
		{
			
				if(GUI.Button(new Rect(SW - SH*0.119f, SH*0.02f, SH*0.108f, SH*0.108f), texPause,guiSkin.customStyles[0]))
				{
					isPause = true;
					if(isAdsPause)
					isAdsPause = false;
					
				}
			
		}
		// Pausing mutes the helicopter, and the SoundOn block above turns it back on after resume.
		if(isPause && GameObject.Find("Apache(Clone)"))
		{
			GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled = false; 
		}
		
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth*0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
		if (isPause)
		{
			
			
			GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
			
			GUI.Label(new Rect(SH*0.6f,SH*0.25f,SH*0.4f,SH*0.2f),"Paused",guiSkin.customStyles[2]);
			
			if(GUI.Button(new Rect(SW*0.27f ,SH*0.4f,SH*0.15f,SH*0.196f),texResume,guiSkin.customStyles[0]))
			{
				isPause = false;
				isAdsPause = true;
			}
			if(GUI.Button(new Rect(SW*0.45f ,SH*0.4f,SH*0.15f,SH*0.196f),texRestart,guiSkin.customStyles[0]))
			{
				StartCoroutine(Load());
				jObjectP.Call("hideInMobi");
				Application.LoadLevel(1);
				isAdsPause = true;
			}
			if(GUI.Button(new Rect(SW*0.63f ,SH*0.4f,SH*0.15f,SH*0.196f),texMenu,guiSkin.customStyles[0]))
			{
				StartCoroutine(Load());
				Application.LoadLevel(0);
				jObjectP.Call("hideInMobi");
				isAdsPause = true;
			}
			
		}
		
		
	}
	// camera jerk function 
	public virtual void CameraJerk ()
	{
		if( SelWeapon == WEAPON_TT && Time.time > DFireTime)
		{
			// Truncation sets the gap. At Time.time 3.7 the value is (int)4.2 = 4, a 0.3 s wait.
			// At 3.2 it is (int)3.7 = 3, which has already passed, so the TT animation check in
			// OnGUI is the only limit.
			DFireTime = (int)(Time.time+0.5f) ;

			if(DplayerGunBurst>0)
			{
				SPlayerProperties.GunTT.animation.Play("TTFire");
				if( PlayerPrefs.GetString("SoundOn")=="True")
					AudioSource.PlayClipAtPoint(TTFireSound, transform.position);
				StartCoroutine(checkHit());
				// Each TT shot sets the character's y to this object's y plus 0.5.
				Vector3 ttCharacterPosition = character.transform.position;
				ttCharacterPosition.y = transform.position.y+0.5f;
				character.transform.position = ttCharacterPosition;
				
				DplayerGunBurst--;
			}
			// Reload starts on the shot that spends the last round, not on the next press.
			if(DplayerGunBurst<=0)
				ReloadWeapon();
		}
	}
	// reload weapon 
	public virtual void ReloadWeapon ()
	{
		if(SelWeapon == WEAPON_TT)
		{
			// Rounds refill at once, and the reload animation then blocks firing through the
			// isPlaying check in OnGUI.
			SPlayerProperties.GunTT.animation.Play("TTReload");
			DplayerGunBurst = 8 ;
		}
	}
	
	
	// ---------------------Check Hit-----------------------
	public virtual IEnumerator checkHit ()
	{
		// The ray goes from the main camera through the screen centre, where the crosshair is
		// drawn. A miss ends the coroutine with no effect.
		Ray ray = Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f,0));
		
		if (!Physics.Raycast (ray, out hit))
		{
			yield break;
		}
		
		if (SelWeapon == WEAPON_GUN||SelWeapon == WEAPON_TT)
		{
			// Each Enemy1 keeps its own count in enemyPowers. Its second hit destroys it.
			if (hit.collider.tag == "Enemy1" )
			{
				GameObject fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, transform.rotation);
				Destroy(fireEffect, 0.25f);
				// An enemy not yet in the table starts at 2. The first hit stores 1. The second
				// hit reaches 0, destroys the enemy, drops a ragdoll 1.8 units below the hit point
				// for 5 s, and stores 2 again under the destroyed object's key.
				enemyPower = enemyPowers.ContainsKey(hit.collider.gameObject) ? (int)enemyPowers[hit.collider.gameObject] : 2;
				enemyPower -- ;
				hit.collider.gameObject.animation.Play("StandingGetHit");
				if(enemyPower==0)
				{
				Destroy(hit.collider.gameObject);
					
					GameObject enemyRegdoll = (GameObject)Instantiate(enemyRegdollPrefab, hit.point-new Vector3(0,1.8f,0), transform.rotation);
					
					Destroy(enemyRegdoll, 5);
					
					enemyPower = 2 ;
				}
				enemyPowers[hit.collider.gameObject] = enemyPower;
				
			}
			else if (hit.collider.tag == "Container")
			{
				
				GameObject metalEffect = (GameObject)Instantiate(prefebMetal, hit.point, transform.rotation);
				if( PlayerPrefs.GetString("SoundOn")=="True")
					AudioSource.PlayClipAtPoint(metalSound, transform.position);
				Destroy(metalEffect, 0.25f);
			}
			
			else if (hit.collider.tag == "Health")
			{
								
				// Shooting a health object hides it and refills health to just under 1000, so the
				// health bar takes the scaled branch in OnGUI.
				hit.collider.gameObject.SetActive(false);
				PlayerProperties.playerHealth = 999.9999f;
				
			}
			else if (hit.collider.tag == "Tower" || hit.collider.tag == "HouseObject")
			{
				
				GameObject woodEffect = (GameObject)Instantiate(prefebWood, hit.point, transform.rotation);
				Destroy(woodEffect, 0.75f);
			}
			
			else if(hit.collider.tag == "Terrain" || hit.collider.tag == "Untagged")
			{
				GameObject terrainEffect = (GameObject)Instantiate(prefebTerrain, hit.point, transform.rotation);
				Destroy(terrainEffect, 0.75f);
			}	
		}

		// Rocket effects wait 0.5 s, or 1 s for containers. hit is a field, so a raycast made
		// during that wait replaces it, and the explosion then uses the newer hit point.
		if (SelWeapon == WEAPON_RL)
		{
			GameObject explosion=null;
			if (hit.collider.tag == "Enemy1" || hit.collider.tag == "MiniTank" )
			{
				yield return new WaitForSeconds(0.5f);
				explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
				Destroy(explosion, 2);
				Destroy(prefebRL, 1);
				
				Destroy(hit.collider.gameObject);
				
			}
			else if (hit.collider.tag == "Heli" )
			{
				yield return new WaitForSeconds(0.5f);
				explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
				Destroy(explosion, 2);
				Destroy(prefebRL, 1);
				
				// The helicopter is found by its clone name, not taken from the hit collider.
				Destroy(GameObject.Find("Apache(Clone)"));
				
			}
			else if (hit.collider.tag == "Container" )
			{
				yield return new WaitForSeconds(1);
				// Container explosions appear 10 units along world z from the hit point.
				explosion = (GameObject)Instantiate(prefabExplosion, hit.point+new Vector3(0,0,10), transform.rotation);
				Destroy(explosion, 2);
				Destroy(prefebRL, 1);
				
			}
			else if (hit.collider.tag == "Tower" || hit.collider.tag == "Untagged" || hit.collider.tag == "Terrain")
			{
				yield return new WaitForSeconds(0.5f);
				explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
				Destroy(explosion, 2);
				Destroy(prefebRL, 1);
				
			}
			
		}
	}
	
	// change weapon 
	public virtual void changeWeapon ()
	{
		
		// GunTT is hidden on every call and shown again only when TT is selected and Time.time has
		// passed timeReload, which also saves SelectedGun as 1. Other selections leave it hidden
		// and do not change the saved choice.
		SPlayerProperties.GunTT.SetActive(false) ;
		
		if(SelWeapon == WEAPON_TT && Time.time > timeReload)
		{
			PlayerPrefs.SetInt("SelectedGun",1);
			PlayerPrefs.Save();
			SPlayerProperties.GunTT.SetActive(true) ;
		}
		
	}
	
	public virtual IEnumerator Load ()
	{

		// Starts the large handheld activity indicator. No code in this class stops it.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);


	}
	
}
