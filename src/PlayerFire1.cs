/*
 * Runs the player's combat and HUD for a first-person shooter. It reads fire input from the mouse
 * or Z key in the editor and from touches inside a fixed screen rect, then fires the selected
 * weapon through the CameraJerk coroutine. checkHit casts a ray from the screen centre and sends
 * the hit to a handler chosen by the collider's tag. All handlers share the hit field and the
 * enemyPower count, which checkHit loads per target before the handler runs and stores back after
 * it. Update sets level-clear and proximity flags, and OnGUI draws the game-over, pause,
 * level-clear and gameplay screens from them. Start must run first, because it loads the HUD
 * textures and computes rectFire.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class PlayerFire1 : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Static per-level objective counters. Statics keep their values across scene loads, so Start
    /// sets them back to 0. Update needs at least 3 on scenes 1 and 3, and exactly 5 on scene 2.
    /// </summary>
    public static int Level1Objectives = 0;
    public static int Level2Objectives = 0;
    public static int Level3Objectives = 0;
    /// <summary>
    /// Stays true until the first OnGUI call that sees a key press. While it is true, the
    /// objectives banner for the loaded scene is drawn.
    /// </summary>
    bool Objective_bool = true;


    public GameObject prefebFireEffect;
    public GameObject prefebTerrain;
    public GameObject rlRocket;
    public GameObject prefebRLPartical;
    public GameObject gunFireFlamePos;
    public GameObject gunFireFlame;
    /// <summary>
    /// Holds the most recent rocket copy spawned by CameraJerk; each rocket shot replaces it.
    /// </summary>
    GameObject prefebRL;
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
    public int enemycounter;
    public GameObject rocket;
    GameObject explosion;
    public GameObject HeliExplosion;
    public GameObject factoryExplosion;
    public GameObject carExplosion;
    public GameObject Destroy_Factory;
    public GameObject Factory;
    public GameObject largefireins;
    public GameObject destroyed_mrap_cougar4x4_veh;
    public GameObject destroyed_mrap_cougar4x4_veh1;
    public GameObject destroyed_3ds_file;
    public GameObject destroyed_3ds_file1;
    public GameObject destroyed_f16a;
    public GameObject destroyed_f16b;
    public GameObject destroyed_f16c;
    public GameObject destroyed_f16d;
    public static float rotationSpeed = 130;
    public GameObject RadarObject;
    public GameObject SwitchObject;

    Vector2 touchDeltaPosition;
    public object StateSlotY, StateSlotX;
    public float speed = 0.8f;
    /// <summary>
    /// Hits left on the target currently being handled. Example: on a first hit the target has no
    /// table entry, so 2 is loaded; a rifle hit lowers it to 1 and checkHit stores 1. On the next
    /// hit 1 is loaded, drops to 0, and the kill branch runs.
    /// </summary>
    public int enemyPower = 2;
    // Hits still needed by each enemy shot so far; checkHit loads and stores enemyPower here.
    Hashtable enemyPowers = new Hashtable();
    /// <summary>
    /// Rounds left in the machine-gun magazine. ReloadWeapon refills it to 30 and takes 30 from
    /// countReload.
    /// </summary>
    public int playerGunBurst = 30;
    /// <summary>
    /// Pistol magazine. It refills to 8 with no reserve, which is why the HUD shows it against an
    /// infinity sign.
    /// </summary>
    public int DplayerGunBurst = 8;
    /// <summary>
    /// One rocket per load. CameraJerk uses it up on every shot and ReloadWeapon sets it back to 1.
    /// </summary>
    public int rlGunBurst = 1;
    /// <summary>
    /// Whole-second time after which the machine gun may fire, the scope may toggle and either gun
    /// may be shown. Example: a reload at Time.time 12.7 stores 16, so firing resumes once
    /// Time.time passes 16.
    /// </summary>
    public int timeReload;
    public int DtimeReload;
    /// <summary>
    /// Whole-second throttle for the rocket launcher and its empty click. Pistol shots also write
    /// it, rounded to the nearest second.
    /// </summary>
    public int DFireTime;
    /// <summary>
    /// Machine-gun reserve. Firing needs it to be non-negative, and a reload happens only while it
    /// is above 0. Starting from 240, there are 8 reloads of 30 rounds.
    /// </summary>
    public int countReload = 240;
    /// <summary>
    /// Rockets left, shown against 20. A shot lowers it by one; at 0 or below, pressing fire plays
    /// the empty sound instead.
    /// </summary>
    public int counterRL;
    public int tankHealth;
    public int levelActive;
    public static int mapActive;
    public static int stage;

    /// <summary>
    /// Result of the latest checkHit raycast. Every hit handler reads hit.point and hit.collider
    /// from here, so they are only meaningful right after checkHit has filled it.
    /// </summary>
    public RaycastHit hit;
    public bool isLog;
    /// <summary>
    /// Static scope state. Start clears it, and picking the pistol also clears it.
    /// </summary>
    public static bool isSnipper;
    /// <summary>
    /// Static pause state. It survives Application.LoadLevel, so every button that reloads a scene
    /// sets it back to false first.
    /// </summary>
    public static bool isPause;
    public bool isRL;
    public bool isReloadSec;
    public bool isReloadDef;
    public bool isReloadRL;
    public static bool isRocketFire;
    /// <summary>
    /// Set false on a frame where fire input lands inside rectFire. It selects the larger, shifted
    /// fire-button draw that shows the button as pressed.
    /// </summary>
    public bool istexFire = true;
    public bool isAdsPause;
    public bool collectionActivation;
    /// <summary>
    /// One-shot latch so the GameOver preference is written once per death, not on every OnGUI
    /// call.
    /// </summary>
    public bool isDeathAds = true;
    public bool isPlayLevelExplosion = true;

    public static bool maxdie;
    float alpha;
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
    public AudioClip dirtSound;
    public AudioClip enemyDie1;
    public AudioClip enemyDie2;
    public AudioClip buttonClick;
    public AudioClip birdsAudio;
    public AudioClip crowAudio;
    public AudioClip windCrossing;
    public AudioClip explosionSound;
    public AudioClip playerBreathe;
    public AudioClip firstbulletreaction;
    public AnimationClip aniFire;
    public AnimationClip aniReload;
    public AnimationClip aniGetHit;
    public AnimationClip firstbullet;
    public AnimationClip hit1;
    public AnimationClip hit2;
    /// <summary>
    /// Screen size read once when the component is created. Most HUD rects scale from SH, so the
    /// layout keeps its proportions at different resolutions.
    /// </summary>
    float SW = Screen.width;
    float SH = Screen.height;
    public GUISkin guiSkin;
    Texture texPause;
    Texture texFire;
    public Texture Firetext;
    Texture texReload;
    Texture texSnipper;
    Texture texRL;
    Texture texSecGun;
    Texture texDifGun;
    Texture background;
    Texture texStand;
    Texture texSit;
    Texture targetPointer;
    Texture texDReload;
    Texture clockBG;
    Texture clockFG;
    Texture texResume;
    Texture texRestart;
    Texture texMenu;
    Texture texBG;
    Texture checkpointClear;
    Texture texZombie;
    Texture texPlayerBlood;
    Texture pause;
    Texture pause1;
    Texture gameOver;
    public Texture saveyourhostage;
    public Texture missioncompleted;
    public Texture blastpicture;
    public Texture levelClear;
    public Transform savehostagecube;
    public Transform missioncompletedcube;
    public Transform eneteringcube;
    /// <summary>
    /// True while the player is within 20 units of eneteringcube. The three similar flags below
    /// follow the same rule with their own transforms.
    /// </summary>
    public bool enteringboolean;
    public Texture enterinenemycamp;
    public Texture white;
    public Texture white1;
    public Transform secondcube;
    public bool secondboolean;
    public Texture secondcamp;
    public Transform thirdcube;
    public bool thirdboolean;
    public Texture thirdcamp;
    public Transform fourcube;
    public bool fourboolean;
    public Texture fourcamp;
    public Transform blastcube;
    public Transform particlescube;
    public float clockFGMaxWidth;
    /// <summary>
    /// Health value the bar shows. Start sets it to 1000, and OnGUI copies
    /// PlayerProperties.playerHealth into it whenever that is not exactly 1000.
    /// </summary>
    public static float currentHealth;
    float startTime;
    /// <summary>
    /// Frame rect of the health bar, derived from SH in Start. The pause dialog also uses it to
    /// size its slider styles.
    /// </summary>
    int btnHealthX;
    int btnHealthY;
    int btnHealthWidth;
    int btnHealthHeight;
    public GameObject cameraPos;
    public Vector3 cameraVec;

    public int zombieactive1;
    public int zombieactive2;
    public int zombieactive3;
    public int zombieactive4;
    public CharacterController character;
    public FPSWalker fpcScript;
    public object enemiesLeft;
    bool level1Clear;
    bool level2Clear;
    bool level3Clear;
    bool level4Clear;
    /// <summary>
    /// Static lock that is set once a level-clear test passes. While it is true, Update hides the
    /// radar and controls every frame, and OnGUI skips DrawGamePlayGUI, which would otherwise turn
    /// them back on.
    /// </summary>
    public static bool Control_bool;
    public GameObject enemystrength;
    public static AndroidJavaClass pluginClassP;
    public static AndroidJavaObject jObjectP;
    bool zombieActive;

    /// <summary>
    /// Resets per-scene state, including statics that would otherwise carry over from the previous
    /// scene. It loads player properties and textures, sizes the HUD and applies the stored sound
    /// setting.
    /// </summary>
    public void Start()
    {

        // Pause, death and level-clear screens set timeScale to 0, and a scene reload does not
        // undo that. Setting it here restores normal time in the new scene.
        Time.timeScale = 1;
        Control_bool = false;
        Level1Objectives = 0;
        Level2Objectives = 0;
        Level3Objectives = 0;
        RadarObject.SetActive(true);
        SwitchObject.SetActive(true);
        Time.timeScale = 1;
        enteringboolean = false;
        secondboolean = false;
        thirdboolean = false;
        fourboolean = false;

        // The blood overlay flag belongs to another class and is static, so it is cleared here;
        // otherwise the overlay would still be drawn after a reload.
        MIniTanksBulletCollision.isDrawBloodTexture = false;

        // Health bar rect from the screen height. On a 1080 px tall screen it is 358 by 46 at x
        // 183, y 70.
        btnHealthWidth = (int)(SH * 0.332f);
        btnHealthHeight = (int)(SH * 0.043f);
        btnHealthX = (int)(SH * 0.17f);
        btnHealthY = (int)(SH * 0.065f);
        alpha = 0;
        stage = 1;

        isSnipper = false;
        mapActive = 1;
        correctWallHit = false;

        // Each handler calls Invoke on itself again. After these first delays the flags are raised
        // every 15, 20 and 9 seconds, on scaled time, so the cycles stop while timeScale is 0.
        Invoke("ForBirdsAudio", 1);
        Invoke("ForCrowAudio", 20);
        Invoke("ForWindCrossingAudio", 9);

        // Input.mousePosition and touch positions measure y from the bottom of the screen, so this
        // rect is in those coordinates. On a 1920x1080 screen it is x=1664, y=91, and 233 px
        // square.
        rectFire = new Rect(SW - SH * 0.237f, SH - SH * 0.916f, SH * 0.216f, SH * 0.216f);

        // Must come before the clockFG width read below, because loadResources is what assigns
        // clockFG.
        SPlayerProperties.loadPlayerProperties();
        loadResources();

        tankHealth = 0;
        startTime = 10.0f;
        clockFGMaxWidth = clockFG.width;
        currentHealth = 1000;

        btnHealthWidth = (int)(SH * 0.332f);
        btnHealthHeight = (int)(SH * 0.043f);
        btnHealthX = (int)(SH * 0.17f);
        btnHealthY = (int)(SH * 0.065f);

        // Style 2's size is replaced every OnGUI call by Screen.width / 40. Styles 0 and 1 keep
        // these values until the pause dialog changes style 0.
        guiSkin.customStyles[0].fontSize = (int)(SH * 0.035f);
        guiSkin.customStyles[1].fontSize = (int)(SH * 0.055f);
        guiSkin.customStyles[2].fontSize = (int)(SW * 0.05f);

        // Any stored value other than "False" is rewritten as "True", so later checks that compare
        // with "True" treat sound as on.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            AudioListener.volume = 0;

        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            AudioListener.volume = 1;
        }


    }

    /// <summary>
    /// Loads the HUD textures by name from a Resources folder. A name with no matching asset leaves
    /// its field null.
    /// </summary>
    public void loadResources()
    {

        texPause = (Texture)Resources.Load("pause 1", typeof(Texture));
        texFire = (Texture)Resources.Load("shoot", typeof(Texture));
        texReload = (Texture)Resources.Load("texReload", typeof(Texture));
        texSnipper = (Texture)Resources.Load("texSnipper", typeof(Texture));
        texRL = (Texture)Resources.Load("2", typeof(Texture));
        texSecGun = (Texture)Resources.Load("1", typeof(Texture));
        texDifGun = (Texture)Resources.Load("3", typeof(Texture));
        texStand = (Texture)Resources.Load("texStand", typeof(Texture));
        // This replaces the earlier texSnipper assignment, so the scope button draws this texture.
        texSnipper = (Texture)Resources.Load("scope 1", typeof(Texture));
        texSit = (Texture)Resources.Load("texSit", typeof(Texture));
        targetPointer = (Texture)Resources.Load("targetPointer", typeof(Texture));
        texDReload = (Texture)Resources.Load("texDReload", typeof(Texture));

        clockBG = (Texture)Resources.Load("hbx", typeof(Texture));
        clockFG = (Texture)Resources.Load("bar 1", typeof(Texture));

        texResume = (Texture)Resources.Load("texResume", typeof(Texture));
        texRestart = (Texture)Resources.Load("texRestart", typeof(Texture));
        texMenu = (Texture)Resources.Load("texMenu", typeof(Texture));
        texBG = (Texture)Resources.Load("bg", typeof(Texture));

        checkpointClear = (Texture)Resources.Load("texNextLevel", typeof(Texture));
        texZombie = (Texture)Resources.Load("texZombie", typeof(Texture));

        texPlayerBlood = (Texture)Resources.Load("texPlayerBlood", typeof(Texture));
        // pause and pause1 load the same texture as texBG and are drawn as full-screen backdrops.
        pause = (Texture)Resources.Load("bg", typeof(Texture));
        pause1 = (Texture)Resources.Load("bg", typeof(Texture));
        gameOver = (Texture)Resources.Load("mission-failed", typeof(Texture));
        white = (Texture)Resources.Load("pause 2", typeof(Texture));
        white1 = (Texture)Resources.Load("blue", typeof(Texture));

    }

    /// <summary>
    /// Fire-button hit area. Start sets it, and DrawGamePlayGUI tests both mouse and touch
    /// positions against it.
    /// </summary>
    Rect rectFire;
    #endregion

    #region Update Function

    /// <summary>
    /// Runs every frame. It applies the control lock, tests the clear condition for the loaded
    /// scene, updates the four camp-banner flags and raises the breathing flag at low health.
    /// </summary>
    public void Update()
    {
        // This repeats every frame so the controls stay hidden even if other code turns them back
        // on.
        if (Control_bool == true)
        {
            RadarObject.SetActive(false);
            fpcScript.enabled = false;
            JoystickBG.SetActive(false);
            JoystickGameObj.SetActive(false);             
            touchPad.SetActive(false);
        }

        // Scene 1 clears when no CapsuleCollider remains under enemystrength and at least 3
        // objectives are counted. Kill handlers destroy enemy objects after a delay, so the count
        // drops only once they are gone.
        if (Application.loadedLevel == 1 && enemystrength.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && Level1Objectives >= 3)
        {
            level1Clear = true;
            Control_bool = true;
        }
        // Scene 2 has no collider test. The counter must equal 5 on some frame.
        if (Application.loadedLevel == 2 && Level2Objectives == 5)
        {
            level2Clear = true;
            Control_bool = true;
        }
        if (Application.loadedLevel == 3 && enemystrength.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && Level3Objectives >= 3)
        {
            level3Clear = true;
            Control_bool = true;
        }

        // Scene 4 counts BoxColliders instead of CapsuleColliders and has no objective counter.
        if (Application.loadedLevel == 4 && enemystrength.GetComponentsInChildren(typeof(BoxCollider)).Length == 0)
        {
            level4Clear = true;
            Control_bool = true;

        }


        // Each camp flag is tested on its own, so being near two cubes at once draws both banners
        // into the same rect.
        float enteringDistance = Vector3.Distance(Player.transform.position, eneteringcube.transform.position);
        if (enteringDistance >= 20)
        {
            enteringboolean = false;
        }
        else
        {
            enteringboolean = true;
        }

        float secondDistance = Vector3.Distance(Player.transform.position, secondcube.transform.position);
        if (secondDistance >= 20)
        {
            secondboolean = false;
        }
        else
        {
            secondboolean = true;
        }

        float thirdDistance = Vector3.Distance(Player.transform.position, thirdcube.transform.position);
        if (thirdDistance >= 20)
        {
            thirdboolean = false;
        }
        else
        {
            thirdboolean = true;
        }

        float fourthDistance = Vector3.Distance(Player.transform.position, fourcube.transform.position);
        if (fourthDistance >= 20)
        {
            fourboolean = false;
        }
        else
        {
            fourboolean = true;
        }


        // This class only sets it to true; nothing here clears it when health rises again.
        if (PlayerProperties.playerHealth < 500)
        {
            isbreathe = true;
        }
    }
    #endregion

    #region OnGUI Function
    /// <summary>
    /// Called by IMGUI once per GUI event, which can be several times a frame. State changes made
    /// here, such as timeScale and the pause and death handling, can repeat within one frame.
    /// </summary>
    public void OnGUI()
    {


        // Example: a 1920 px wide screen gives a font size of 54 for the objectives banner.
        guiSkin.customStyles[11].fontSize = Screen.width / 35;


        // The four banner blocks differ only in scene index, position and text. Any key-down
        // dismisses whichever banner is showing.
        if (Application.loadedLevel == 1 && Objective_bool == true)
            GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.2f), "Objectives: \n\n1.Destroy 3 Vehicles\n\n2.Kill All Enemies", guiSkin.customStyles[11]);
        if (Input.anyKeyDown)
            Objective_bool = false;

        if (Application.loadedLevel == 2 && Objective_bool == true)
            GUI.Label(new Rect(Screen.width * 0.38f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.2f), "Objectives:\n\n1.Destroy all helicopters", guiSkin.customStyles[11]);
        if (Input.anyKeyDown)
            Objective_bool = false;

        if (Application.loadedLevel == 3 && Objective_bool == true)
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.2f), "Objectives:\n\nDestrioy 3 Vehicles and all enimies", guiSkin.customStyles[11]);
        if (Input.anyKeyDown)
            Objective_bool = false;

        if (Application.loadedLevel == 4 && Objective_bool == true)
            GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.2f), "Objectives:\n\n1 1:Distroy 5 Boots of enimies\n\n 2: one jet \n\n3: clear the incoming contacts", guiSkin.customStyles[11]);
        if (Input.anyKeyDown)
            Objective_bool = false;


        // Level-clear screen. It covers the view, freezes time and offers next scene, main menu
        // (scene 0) and retry. Each button restores timeScale to 1 after requesting the load.
        if (level1Clear == true && Control_bool == true)
        {
            print("Yessssss");


            GUI.DrawTexture(new Rect(0, 0, SW, SH), levelClear);
            Time.timeScale = 0;

            // Buttons have empty captions; their look comes from the custom styles passed in.
            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.54f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[1]))
            {

                Application.LoadLevel(2);
                Time.timeScale = 1;

            }


            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.41f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[2]))
            {

                Application.LoadLevel(0);
                Time.timeScale = 1;
            }

            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.68f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[0]))
            {

                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1;

            }


        }

        if (level2Clear == true && Control_bool == true)
        {
            print("Yessssss");


            GUI.DrawTexture(new Rect(0, 0, SW, SH), levelClear);
            Time.timeScale = 0;

            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.54f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[1]))
            {

                Application.LoadLevel(3);
                Time.timeScale = 1;

            }
            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.41f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[2]))
            {

                Application.LoadLevel(0);
                Time.timeScale = 1;
            }

            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.68f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[0]))
            {

                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1;

            }


        }

        if (level3Clear == true && Control_bool == true)
        {

            GUI.DrawTexture(new Rect(0, 0, SW, SH), levelClear);
            Time.timeScale = 0;

            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.54f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[1]))
            {

                Application.LoadLevel(4);
                Time.timeScale = 1;
            }
            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.41f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[2]))
            {

                Application.LoadLevel(0);
                Time.timeScale = 1;
            }

            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.68f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[0]))
            {

                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1;

            }

        }

        if (level4Clear == true && Control_bool == true)
        {
            GUI.DrawTexture(new Rect(0, 0, SW, SH), levelClear);
            Time.timeScale = 0;

            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.54f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[1]))
            {

                Application.LoadLevel(3);
                Time.timeScale = 1;

            }

            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.41f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[2]))
            {

                Application.LoadLevel(0);
                Time.timeScale = 1;
            }

            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.68f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[0]))
            {

                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1;

            }


        }


        // The level-clear buttons above pass explicit styles, so the skin set here affects only
        // the drawing below.
        GUI.skin = guiSkin;

        if (enteringboolean == true)
        {
            GUI.DrawTexture(new Rect(SH * 0.425f, SH * 0.25f, SH * 0.75f, SH * 0.03f), enterinenemycamp);
        }

        if (secondboolean == true)
        {

            GUI.DrawTexture(new Rect(SH * 0.425f, SH * 0.25f, SH * 0.75f, SH * 0.03f), secondcamp);
        }

        if (thirdboolean == true)
        {

            GUI.DrawTexture(new Rect(SH * 0.425f, SH * 0.25f, SH * 0.75f, SH * 0.03f), thirdcamp);
        }

        if (fourboolean == true)
        {

            GUI.DrawTexture(new Rect(SH * 0.425f, SH * 0.25f, SH * 0.75f, SH * 0.03f), fourcamp);
        }

        if (blast1 == true)
        {
            GUI.DrawTexture(new Rect(SH * 0.525f, SH * 0.15f, SH * 0.65f, SH * 0.2f), blastpicture);
        }
        if (savehostage1 == true)
        {
            GUI.DrawTexture(new Rect(SH * 0.525f, SH * 0.15f, SH * 0.65f, SH * 0.2f), saveyourhostage);
        }

        // Full-screen overlay while the other class's flag is on. Start clears that flag on each
        // scene load.
        if (MIniTanksBulletCollision.isDrawBloodTexture == true)
        {
            print("isDrawBloodTexture");

            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bloodTex);
        }

        guiSkin.customStyles[2].fontSize = Screen.width / 40;
        guiSkin.customStyles[3].fontSize = Screen.width / 10;
        guiSkin.customStyles[4].fontSize = Screen.width / 50;
        guiSkin.customStyles[5].fontSize = Screen.width / 40;

        // Crosshair at half the texture size near the screen centre. It is hidden when dead,
        // scoped or paused; the scoped rocket launcher draws its own copy in DrawGamePlayGUI.
        if (!(PlayerProperties.playerHealth <= 0) && isSnipper == false && isPause == false)
            GUI.DrawTexture(new Rect(SW / 2 - targetPointer.width / 3.7f, SH / 2 - targetPointer.height / 3.4f, targetPointer.width / 2, targetPointer.height / 2), targetPointer);

        // Death screen. It disables movement and input, sets the static maxdie, and offers retry
        // and menu.
        if (PlayerProperties.playerHealth <= 0)
        {
            fpcScript.enabled = false;
            JoystickBG.SetActive(false);
            JoystickGameObj.SetActive(false);
            touchPad.SetActive(false);


            maxdie = true;

            // The latch means the GameOver preference is written once per death rather than on
            // every OnGUI call.
            if (isDeathAds == true)
            {
                PlayerPrefs.SetInt("GameOver", 1);

                isDeathAds = false;
            }

            GUI.DrawTexture(new Rect(SW * 0.001f, SH * 0.001f, SW * 0.39f, SH * 1f), texBG);

            GUI.DrawTexture(new Rect(0, 0, SW, SH), pause1);
            GUI.DrawTexture(new Rect(0, 0, SW, SH), gameOver);


            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.54f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[9]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                    this.audio.PlayOneShot(buttonClick, 2);

                // Starts the activity indicator before the scene load, which Unity performs at the
                // end of the frame.
                StartCoroutine(Load());

                isPause = false;
                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1;

            }
            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.41f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[2]))
            {
                if (PlayerPrefs.GetString("SoundOn") == "True")
                    this.audio.PlayOneShot(buttonClick, 2);

                StartCoroutine(Load());

                Application.LoadLevel(0);
                Time.timeScale = 1;
            }

            RadarObject.SetActive(false);
            SwitchObject.SetActive(false);
            // This runs after the buttons, so in that same call it overrides their timeScale of 1.
            // Start in the reloaded scene sets it back to 1.
            Time.timeScale = 0;
        }

        // Health bar. Example: playerHealth 600 gives currentHealth 600 and a fill width of 0.6 ×
        // 358 / 1.23 ≈ 175 px on a 1080 px tall screen. At exactly 1000 the stored currentHealth
        // is used as it is.
        if (isPause == false && Control_bool == false && !(PlayerProperties.playerHealth <= 0))
        {
            float healthBarWidth;
            if (PlayerProperties.playerHealth == 1000)
            {
                healthBarWidth = (currentHealth / 1000) * btnHealthWidth / 1.23f;
            }
            else
            {


                currentHealth = PlayerProperties.playerHealth;
                healthBarWidth = (currentHealth / 1000) * btnHealthWidth / 1.23f;
            }


            GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);


            // Fill texture, drawn a little right of the frame and pushed down by 55% of
            // btnHealthY.
            GUI.DrawTexture(new Rect(SH * 0.19f, btnHealthY + (btnHealthY * 0.55f), healthBarWidth, btnHealthHeight - (btnHealthHeight * 1.8f)), clockFG);
        }

        if (SniperEnemyAI.enemiesStop == true)
        {
            JoystickBG.SetActive(false);
            JoystickGameObj.SetActive(false);
        }

        // Gameplay controls and input are handled only in normal play. A pause, death, stopped
        // enemies, the scene-1 clear flag or the control lock all skip them.
        if (isPause == false && PlayerProperties.playerHealth > 0 && SniperEnemyAI.enemiesStop == false && level1Clear == false && Control_bool == false)
            DrawGamePlayGUI();

        if (isPause == true && PlayerProperties.playerHealth > 0)
            DrawPauseDialog();
    }

    /// <summary>
    /// Shows the handheld activity indicator and then yields a zero-second wait, so the coroutine
    /// ends on a following frame. The indicator is not stopped here.
    /// </summary>
    public IEnumerator Load()
    {

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }

    #endregion
    #region Draw Pause Dialog
    /// <summary>
    /// Pause screen. Each call turns off movement, the switch and the touch controls;
    /// DrawGamePlayGUI turns them back on once isPause is false. The three buttons resume, restart
    /// and go to the menu.
    /// </summary>
    public void DrawPauseDialog()
    {

        fpcScript.enabled = false;
        SwitchObject.SetActive(false);
        JoystickBG.SetActive(false);
        JoystickGameObj.SetActive(false);
        touchPad.SetActive(false);
        // The horizontal slider and its thumb are sized from the health-bar dimensions, with the
        // thumb 10% of the slider width.
        guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
        guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;

        guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
        guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
        GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);


        guiSkin.customStyles[0].fontSize = Screen.width / 10;

        GUI.DrawTexture(new Rect(0, 0, SW, SH), pause);
        GUI.DrawTexture(new Rect(0, 0, SW, SH), white);


        // Resume: restores volume only if sound is enabled, unfreezes time and reactivates the
        // radar and switch objects that pausing hid.
        if (GUI.Button(new Rect(SW * 0.04f, SH * 0.54f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[8]))
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioListener.volume = 1;
            if (PlayerPrefs.GetString("SoundOn") == "True")
                this.audio.PlayOneShot(buttonClick, 2);
            Time.timeScale = 1;
            isPause = false;


            RadarObject.SetActive(true);
            SwitchObject.SetActive(true);
        }

        if (GUI.Button(new Rect(SW * 0.04f, SH * 0.41f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[9]))
        {
            // Restart sets the volume to 1 whatever the setting is; Start in the reloaded scene
            // then applies the stored SoundOn value again.
            AudioListener.volume = 1;
            if (PlayerPrefs.GetString("SoundOn") == "True")
                this.audio.PlayOneShot(buttonClick, 2);
            StartCoroutine(Load());

            isPause = false;
            Application.LoadLevel(Application.loadedLevel);
            Time.timeScale = 1;

        }
        // Menu: the click sound is played here without checking the sound setting, and then scene
        // 0 is loaded.
        if (GUI.Button(new Rect(SW * 0.04f, SH * 0.68f, SW * 0.99f, SH * 0.11f), "", guiSkin.customStyles[10]))
        {
            this.audio.PlayOneShot(buttonClick, 2);

            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioListener.volume = 1;
            StartCoroutine(Load());
            isPause = false;
            Application.LoadLevel(0);
            Time.timeScale = 1;

        }
    }


    #endregion



    #region Draw Gameplay GUI
    /// <summary>
    /// Draws the in-play HUD and handles fire input. It applies the scope field of view, shows the
    /// scope, weapon and pause buttons and the ammo labels, and fires the selected weapon when
    /// input lands in rectFire.
    /// </summary>
    public void DrawGamePlayGUI()

    {
        // With the scope on, both guns narrow the field of view to 10 and draw the scope overlay.
        // The rocket launcher draws only the crosshair and leaves the field of view as it was.
        if (isSnipper == true)
        {
            if (SelWeapon == WEAPON_TT)
            {
                camera.fieldOfView = 10;
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), snipper, ScaleMode.StretchToFill);
            }
            else if (SelWeapon == WEAPON_GUN)
            {
                camera.fieldOfView = 10;
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), snipper, ScaleMode.StretchToFill);
            }
            else if (SelWeapon == WEAPON_RL)
            {

                GUI.DrawTexture(new Rect(SW / 2 - targetPointer.width / 3.7f, SH / 2 - targetPointer.height / 3.4f, targetPointer.width / 2, targetPointer.height / 2), targetPointer);
            }


        }
        else
        {
            camera.fieldOfView = 40;
        }

        // The scope toggles only after the machine-gun reload lockout has passed.
        if (GUI.Button(new Rect(SW - SH * 0.16f, SH * 0.58f, SH * 0.115f, SH * 0.115f), texSnipper, guiSkin.customStyles[5]))
            if (Time.time > timeReload)
                isSnipper = !isSnipper;
        // Re-enabled on every call, which undoes the hiding done by the pause dialog once play
        // resumes.
        fpcScript.enabled = true;
        JoystickBG.SetActive(true);
        JoystickGameObj.SetActive(true);
        touchPad.SetActive(true);

        // Choosing the pistol also drops the scope; the other two weapon buttons leave it as it
        // is.
        if (GUI.Button(new Rect(SH * 0.01f, SH * 0.28f, SH * 0.23f, SH * 0.116f), texDifGun, guiSkin.customStyles[5]))
        {
            SelWeapon = WEAPON_TT;
            isSnipper = false;
            changeWeapon();
        }

        if (GUI.Button(new Rect(SH * 0.01f, SH * 0.575f, SH * 0.23f, SH * 0.116f), texSecGun, guiSkin.customStyles[5]))
        {
            SelWeapon = WEAPON_GUN;
            changeWeapon();
        }

        if (GUI.Button(new Rect(SH * 0.01f, SH * 0.43f, SH * 0.23f, SH * 0.116f), texRL, guiSkin.customStyles[5]))
        {
            SelWeapon = WEAPON_RL;
            changeWeapon();
        }

        // Ammo labels: pistol magazine, rockets out of 20, and machine-gun magazine against
        // reserve.
        GUI.Label(new Rect(SH * 0.14f, SH * 0.35f, SH * 0.25f, SH * 0.25f), DplayerGunBurst + " / ∞", guiSkin.customStyles[4]);
        GUI.Label(new Rect(SH * 0.13f, SH * 0.5f, SH * 0.25f, SH * 0.25f), counterRL + " / 20", guiSkin.customStyles[4]);
        GUI.Label(new Rect(SH * 0.1f, SH * 0.65f, SH * 0.25f, SH * 0.25f), playerGunBurst + " /" + countReload, guiSkin.customStyles[4]);

        // Editor-only input path, either the left mouse button inside rectFire or the Z key.
        // Input.mousePosition uses the same bottom-left origin as rectFire.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
        if ((rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0)) || Input.GetKey(KeyCode.Z))
        {
            istexFire = false;
            // Pistol fire gate. It needs rounds in the magazine and no pistol animation playing,
            // so each TTFire clip sets the fire rate. The layer change keeps the player's own
            // collider out of checkHit's ray, because Physics.Raycast's default mask skips Ignore
            // Raycast.
            if (SelWeapon == WEAPON_TT && DtimeReload >= 0 && DplayerGunBurst > 0 && !SPlayerProperties.GunTT.animation.isPlaying)
            {
                gameObject.layer = 1;
                gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
                StartCoroutine(CameraJerk());
            }

            // Machine-gun fire gate: the reload lockout has passed, the reserve is non-negative,
            // the magazine is not empty and the Fire animation has ended. Like the pistol, it
            // moves the player to Ignore Raycast before the shot.
            if (SelWeapon == WEAPON_GUN && Time.time > timeReload && countReload >= 0 && playerGunBurst > 0 && !SPlayerProperties.GunMachine.animation.isPlaying)
            {
                gameObject.layer = 1;
                gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
                StartCoroutine(CameraJerk());
            }
            // The rocket launcher acts at most once per whole second. Example: a press at 7.3 s
            // stores 8, so the next shot or empty click needs Time.time above 8.
            if (SelWeapon == WEAPON_RL)
            {
                if (counterRL <= 0 && Time.time > DFireTime)
                {
                    DFireTime = (int)Time.time + 1;
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
                }
                else
                    if (Time.time > DFireTime)
                    {
                        DFireTime = (int)Time.time + 1;
                        StartCoroutine(CameraJerk());
                    }
            }

            // istexFire was just set false above, so this block draws the pressed button, 5 px up
            // and left and 20 px larger than the normal one.
            if (istexFire == false)
            {
                istexFire = true;

                GUI.DrawTexture(new Rect(Screen.width - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire);
            }
            else
                GUI.DrawTexture(new Rect(Screen.width - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
        }
        else {

            istexFire = true;
        }
        }

        // Each touch is tested against rectFire. A touch outside it sets istexFire back to true,
        // so after the loop the flag reflects the last touch.
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (rectFire.Contains(Input.GetTouch(i).position)&& Input.touchCount>0)
            {
                istexFire = false;
                if (SelWeapon == WEAPON_TT && DtimeReload >= 0 && DplayerGunBurst > 0 && !SPlayerProperties.GunTT.animation.isPlaying)
                {
                    gameObject.layer = 1;
                    gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
                    StartCoroutine(CameraJerk());
                }
                if (SelWeapon == WEAPON_GUN && Time.time > timeReload && countReload >= 0 && playerGunBurst > 0 && !SPlayerProperties.GunMachine.animation.isPlaying)
                {
                    gameObject.layer = 1;
                    gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
                    StartCoroutine(CameraJerk());
                }
                if (SelWeapon == WEAPON_RL)
                {

                    if (counterRL <= 0 && Time.time > DFireTime)
                    {
                        DFireTime = (int)Time.time + 1;
                        if (PlayerPrefs.GetString("SoundOn") == "True")
                            AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
                    }
                    else
                        if (Time.time > DFireTime)
                        {
                            DFireTime = (int)Time.time + 1;
                            StartCoroutine(CameraJerk());
                        }

                }

                if (istexFire == false)
                {
                    istexFire = true;

                    GUI.DrawTexture(new Rect(Screen.width - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire);
                }
                else
                    GUI.DrawTexture(new Rect(Screen.width - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
            }
            else
            {
                istexFire = true;
            }
        }
        

            // Draws the fire button once more after input handling; it uses the pressed look if
            // istexFire is still false.
            if (istexFire == false)
            {
                print("Istexfire");
                istexFire = true;

                GUI.DrawTexture(new Rect(Screen.width - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire);
            }
            else
                GUI.DrawTexture(new Rect(Screen.width - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);


            // Pause button. It freezes time, hides the radar, mutes all audio and writes the Pause
            // preference once per press through the latch below.
            if (!(PlayerProperties.playerHealth <= 0) && GUI.Button(new Rect(SW * 0.02f, SH * 0.04f, SH * 0.2f, SH * 0.2f), texPause, guiSkin.customStyles[5]))
            {
                Time.timeScale = 0;
                RadarObject.SetActive(false);

                if (PlayerPrefs.GetString("SoundOn") == "True")
                    this.audio.PlayOneShot(buttonClick, 2);
                isPause = true;
                AudioListener.volume = 0;



                isAdsPause = true;
                if (isAdsPause == true)
                {
                    PlayerPrefs.SetInt("Pause", 1);
                    isAdsPause = false;
                }


            }
        }
        
    #endregion

    #region Camera Jerk and Weapon Changing
    /// <summary>
    /// Ambience flags raised by the repeating Invoke handlers; nothing in this class clears them.
    /// </summary>
    public bool isPlayBirdsAudio, isPlayCrowAudio, isPlayWindCrossingAudio, isbreathe;
    public bool isHeli_Destroy;
    public GameObject enemycampentercube;
    public bool blast1;
    public bool savehostage1;

    public GameObject Heli_2, Heli_1;
    public Transform Player;
    public Transform Truck, Pointofheli;

    public Texture bloodTex;
    public AudioClip Bomb;
    public GameObject Blast;

    public GameObject Truck1, Truck2, Truck3;
    public GameObject Blastaa, Blastabb, Blastabcc;
    public Transform BlastPos;
    public Transform TruckPos1, TruckPos2, TruckPos3;
    public Transform BlastPosa;
    public Transform BlastPosab;
    public Transform BlastPosabc;
    public bool PauseAdCondition = true;
    public bool GameOverAdCondition = true;
    public RadarSystem radar;






    /// <summary>
    /// Fires one shot of the selected weapon. It runs as a coroutine so the rocket reload can wait
    /// a second; the gun branches finish without yielding.
    /// </summary>
    public IEnumerator CameraJerk()
    {


        // Machine gun: play the animation and sound, use a round, cast the hit ray, and reload
        // once the magazine is empty.
        if (SelWeapon == WEAPON_GUN)
        {
            SPlayerProperties.GunMachine.animation.Play("Fire");
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(FireSound, transform.position);
            if (playerGunBurst > 0)
            {
                playerGunBurst--;


                checkHit();

            }


            // Example: the 30th shot leaves 0, so ReloadWeapon refills 30, takes the reserve from
            // 240 to 210 and locks firing for about 4 s. With the reserve at 0 no reload happens,
            // and the fire gate then blocks further shots.
            if (Time.time > timeReload && playerGunBurst <= 0)
            {
                if (countReload > 0)
                    ReloadWeapon();
            }


        }

        // Pistol: each shot writes DFireTime, which the rocket launcher also uses as its throttle.
        // The magazine refills to 8 the moment it empties.
        if (SelWeapon == WEAPON_TT)
        {
            DFireTime = (int)(Time.time + 0.5f);
            if (DplayerGunBurst > 0)
            {
                SPlayerProperties.GunTT.animation.Play("TTFire");
                AudioSource.PlayClipAtPoint(TTFireSound, transform.position);
                checkHit();

                DplayerGunBurst--;
                if (DplayerGunBurst <= 0)
                    ReloadWeapon();
            }

            // Restores the Default layer after checkHit has cast its ray. The pistol fire gate had
            // moved the player to Ignore Raycast.
            gameObject.layer = 2;
            gameObject.layer = LayerMask.NameToLayer("Default");
        }

        // Rocket launcher: the rocket is spawned and launched, but any hit is resolved right away
        // by checkHit's ray, not by the projectile's flight. With this weapon checkHit only fills
        // hit, because its tag handling runs for the two guns.
        if (SelWeapon == WEAPON_RL)
        {
            rocket.rigidbody.isKinematic = false;
            counterRL -= 1;
            prefebRLPartical.gameObject.SetActive(true);
            // Spawns a copy of the launcher's rocket at its current pose. The force is given in
            // this object's local space and turned into world space, so it pushes mostly forward.
            prefebRL = (GameObject)Instantiate(rlRocket, rlRocket.transform.position, rlRocket.transform.rotation);
            prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(-75, 75, 5000)));
            if (rlGunBurst > 0)
            {
                checkHit();
                print("true");
                rlGunBurst -= 1;
            }

            // rlGunBurst is 1 per load, so this runs after every rocket shot. The loaded rocket is
            // hidden for one second of scaled time and then shown again.
            if (rlGunBurst <= 0)
            {
                rlRocket.gameObject.SetActive(false);
                ReloadWeapon();
                rocket.rigidbody.isKinematic = true;
                yield return new WaitForSeconds(1);
                rlRocket.gameObject.SetActive(true);

            }

            // Runs after the wait above, so once the last rocket is gone the model stays hidden
            // rather than reappearing.
            if (counterRL == 0)
                rlRocket.gameObject.SetActive(false);
        }
    }

    #endregion

    #region Change Weapon
    /// <summary>
    /// Weapon ids compared with SelWeapon throughout; SelWeapon starts at 2, the machine gun.
    /// </summary>
    public int WEAPON_TT = 1;
    public int WEAPON_GUN = 2;
    public int WEAPON_RL = 3;

    public int weaponblast = 4;


    public int SelWeapon = 2;

    /// <summary>
    /// Hides all three weapon models, then shows the selected one. A gun is shown, and the choice
    /// saved under SelectedGun, only after the reload lockout; choosing a gun during a machine-gun
    /// reload leaves both hidden.
    /// </summary>
    public void changeWeapon()
    {
        SPlayerProperties.GunTT.SetActive(false);
        SPlayerProperties.GunMachine.SetActive(false);

        SPlayerProperties.RL.SetActive(false);
        isRL = false;

        if (SelWeapon == WEAPON_RL)
        {
            isRL = true;
            SPlayerProperties.RL.SetActive(true);
        }

        if (SelWeapon == WEAPON_TT)
        {
            if (Time.time > timeReload)
            {
                PlayerPrefs.SetInt("SelectedGun", 1);
                PlayerPrefs.Save();

                SPlayerProperties.GunTT.SetActive(true);
            }
        }
        if (SelWeapon == WEAPON_GUN)
        {
            if (Time.time > timeReload)
            {

                PlayerPrefs.SetInt("SelectedGun", 2);
                PlayerPrefs.Save();

                SPlayerProperties.GunMachine.SetActive(true);
            }
        }
    }

    #endregion

    #region Reload Weapon
    /// <summary>
    /// Refills the selected weapon. The machine gun takes a full 30 from the reserve whatever is
    /// left and locks firing for 4 whole seconds. The pistol has no reserve. The rocket launcher
    /// resets its load without touching counterRL.
    /// </summary>
    public void ReloadWeapon()
    {
        if (SelWeapon == WEAPON_GUN)
        {
            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(ReloadSound, transform.position);
            SPlayerProperties.GunMachine.animation.Play("Reload");
            timeReload = (int)Time.time + 4;
            isReloadSec = true;
            countReload -= 30;
            playerGunBurst = 30;
        }

        if (SelWeapon == WEAPON_TT)
        {
            SPlayerProperties.GunTT.animation.Play("TTReload");
            DplayerGunBurst = 8;
        }

        if (SelWeapon == WEAPON_RL)
        {
            prefebRLPartical.gameObject.SetActive(false);
            rlGunBurst = 1;
        }
    }

    #endregion

    #region Hits
    /// <summary>
    /// The handlers from here on turn a hit object into its destroyed state. They spawn an
    /// explosion at hit.point that lasts 2 s, deactivate the hit object, show a prepared wreck
    /// where there is one, and play the Bomb clip if sound is on. They rely on hit from the latest
    /// raycast.
    /// </summary>
    public void heli11Hit()
    {
        explosion = (GameObject)Instantiate(HeliExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        isHeli_Destroy = true;
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    public void heli2Hit()
    {
        explosion = (GameObject)Instantiate(HeliExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }
    public void Heli_2Active()
    {
    }

    /// <summary>
    /// Swaps the intact factory for its destroyed version and turns on the large fire object.
    /// </summary>
    public void factoryhit()
    {
        explosion = (GameObject)Instantiate(factoryExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        Destroy_Factory.SetActive(true);
        Factory.SetActive(false);
        largefireins.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    public void carhit()
    {
        explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        destroyed_mrap_cougar4x4_veh.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    public void car1hit()
    {
        explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        destroyed_mrap_cougar4x4_veh1.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    public void truckhit()
    {
        explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        destroyed_3ds_file.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    public void truck1hit()
    {
        explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        destroyed_3ds_file1.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    public void f16hit1()
    {
        explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        destroyed_f16a.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    public void f16hit2()
    {
        explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        destroyed_f16b.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    public void f16hit3()
    {
        explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        destroyed_f16c.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    public void f16hit4()
    {
        explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        hit.collider.gameObject.SetActive(false);
        destroyed_f16d.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }

    /// <summary>
    /// Explosion and sound only; the hit object stays active.
    /// </summary>
    public void Untaggedhit()
    {
        explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
        Destroy(explosion, 2);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            AudioSource.PlayClipAtPoint(Bomb, transform.position);
    }
    #endregion

    #region Check Hit
    /// <summary>
    /// Casts the shot ray and applies its effect. The ray goes through the viewport centre, where
    /// the crosshair sits, and the hit is kept in the shared hit field.
    /// </summary>
    public void checkHit()
    {
        Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

        if (Physics.Raycast(ray, out hit))
        {
            if (SelWeapon == WEAPON_TT || SelWeapon == WEAPON_GUN )
            {
                Debug.DrawLine(transform.position, hit.point, Color.red);
                string tag_name = hit.collider.tag;
                // Loads the stored hit count for this exact object, or 2 for an object not hit
                // before. Every gun hit runs this, including hits on scenery.
                enemyPower = enemyPowers.ContainsKey(hit.collider.gameObject) ? (int)enemyPowers[hit.collider.gameObject] : 2;
                // Dispatch by tag. PatrolEnemy uses the rifle handler, and Rocket1 at the end uses
                // its own one-hit-count variant.
                if (tag_name == "StaticEnemyRifle")
                    HitStaticEnemyRifle();
                else if (tag_name == "StaticEnemyGun")
                    HitStaticEnemyGun();
                else if (tag_name == "PatrolEnemy")
                    HitStaticEnemyRifle();
                else if (tag_name == "SniperLyingEnemy")
                    HitSniperLyingEnemy();
                else if (tag_name == "SniperEnemy")
                    HitSniperEnemy();
                else if (tag_name == "ParachuteEnemy")
                    HitParachuteEnemy();

                else if (tag_name == "Metal")
                {
                    GameObject hitEffect = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                    Destroy(hitEffect, 1.0f);
                    AudioSource.PlayClipAtPoint(metalSound, transform.position);
                }
                else
                    if (tag_name == "TankBody")
                    {
                        // Tank, concrete, building and dirt hits play their sound twice, once on
                        // this object's source and once at the player's position; metal plays it
                        // once.
                        GameObject hitEffect = (GameObject)Instantiate(metalEffect, hit.point, transform.rotation);
                        Destroy(hitEffect, 1.0f);
                        audio.PlayOneShot(metalSound, 2);
                        AudioSource.PlayClipAtPoint(metalSound, transform.position);
                    }
                    else
                        if (tag_name == "Concrete")
                        {
                            GameObject hitEffect = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
                            Destroy(hitEffect, 0.7f);
                            audio.PlayOneShot(concreteSound, 2);
                            AudioSource.PlayClipAtPoint(concreteSound, transform.position);

                        }

                        else
                            if (tag_name == "Building")
                            {
                                GameObject hitEffect = (GameObject)Instantiate(concreteEffect, hit.point, transform.rotation);
                                Destroy(hitEffect, 0.7f);
                                audio.PlayOneShot(concreteSound, 2);
                                AudioSource.PlayClipAtPoint(concreteSound, transform.position);

                            }

                            else
                                if (tag_name == "Dirt")
                                {
                                    GameObject hitEffect = (GameObject)Instantiate(dirtEffect, hit.point, transform.rotation);
                                    Destroy(hitEffect, 1.0f);
                                    audio.PlayOneShot(dirtSound, 2);
                                    AudioSource.PlayClipAtPoint(dirtSound, transform.position);
                                }


                                else
                                    if (tag_name == "Health")
                                    {
                                        // A health pickup sets health just below 1000. Because
                                        // OnGUI compares with exactly 1000, it takes the branch
                                        // that copies the value into currentHealth.
                                        PlayerProperties.playerHealth = 999.9999f;

                                        hit.collider.gameObject.SetActive(false);
                                    }

                                    else
                                        if (tag_name == "Rocket1")
                                            HitStaticEnemyRifleee();
                // Stores the count back under the hit object. Scenery hits leave enemyPower
                // unchanged, so their entry keeps the loaded value.
                enemyPowers[hit.collider.gameObject] = enemyPower;

            }


        }
    }
    #endregion

    #region Mission Clear
    public void CheckpointClear()
    {


    }
    #endregion

    #region HitAfterActivation
    /// <summary>
    /// Rocket variant of the sniper kill: a blood effect, then at 0 an explosion, death sounds and
    /// a ragdoll swap.
    /// </summary>
    public void HitSniperEnemy_RL()//Insta blast
    {
        GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(hitEffect, 0.5f);
        // A rocket takes 2 off enemyPower in one go.
        enemyPower -= 2;
        // The kill needs exactly 0. From 2 it kills in one rocket; from 1 the count drops to -1
        // and this branch does not run.
        if (enemyPower == 0)
        {
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 2);

            explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);

            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
            PlayAudioClip(enemyDie2, hit.point, 1f, 15f);
            // Destroy takes effect at the end of the frame, so the enemy's rotation can still be
            // read on the next line for the ragdoll.
            Destroy(hit.collider.gameObject);
            GameObject enemyDeath = (GameObject)Instantiate(enemyRegdollPrefab, hit.point, hit.collider.gameObject.transform.rotation);
            Destroy(enemyDeath, 5);
            enemyPower = 2;
        }
    }
    /// <summary>
    /// Rocket variant of the rifle kill with an explosion. The death pose is chosen at random, and
    /// the body is frozen and removed after a delay.
    /// </summary>
    public void HitStaticEnemyRifle_RL()//Rocket Launcher enemy kill
    {
        GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(hitEffect, 0.5f);
        enemyPower -= 2;
        if (enemyPower == 0)
        {
            hit.collider.enabled = false;

            explosion = (GameObject)Instantiate(carExplosion, hit.point, transform.rotation);
            Destroy(explosion, 2);

            if (PlayerPrefs.GetString("SoundOn") == "True")
                AudioSource.PlayClipAtPoint(Bomb, transform.position);
            // Random.Range with int arguments excludes the upper bound, so this is 0 or 1 with
            // even odds.
            int deathAnimation = Random.Range(0, 2);
            if (deathAnimation == 1)
            {
                PlayAudioClip(enemyDie1, hit.point, 1f, 15f);
                hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
                hit.collider.animation["Daying_on_back"].speed = 0.5f;
                hit.collider.gameObject.animation.Play("Daying_on_back");
                // Freezing the rigidbody stops physics from moving the body while the death clip
                // plays.
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 2.3f);
            }
            else
            {
                PlayAudioClip(enemyDie2, hit.point, 1f, 25f);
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
    /// Rifle and patrol kill. Each hit lowers the count by 1, and at 0 one of two knockdown clips
    /// plays at 0.4 speed before removal after 1.3 s.
    /// </summary>
    public void HitStaticEnemyRifle()//Rifale enemy kill
    {
        GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(hitEffect, 0.5f);
        // Example: a fresh enemy arrives with 2 from checkHit; the first hit leaves 1, the second
        // reaches 0 and kills.
        enemyPower--;
        if (enemyPower == 0)
        {
            hit.collider.enabled = false;

            int deathAnimation = Random.Range(0, 2);
            if (deathAnimation == 1)
            {
                PlayAudioClip(enemyDie1, hit.point, 1f, 15f);
                hit.collider.gameObject.animation["Die_knocked_forward"].layer = 3;
                hit.collider.animation["Die_knocked_forward"].speed = 0.4f;
                hit.collider.gameObject.animation.Play("Die_knocked_forward");
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 1.3f);
            }
            else
            {
                PlayAudioClip(enemyDie2, hit.point, 1f, 25f);
                hit.collider.gameObject.animation["Die_knocked_backward"].layer = 4;
                hit.collider.animation["Die_knocked_backward"].speed = 0.4f;
                hit.collider.gameObject.animation.Play("Die_knocked_backward");
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 1.3f);
            }
            // Reset to 1, not 2 as in the other kill paths; checkHit stores it for this dead enemy
            // only, so no other target is affected.
            enemyPower = 1;
        }

    }
    /// <summary>
    /// Handler for the Rocket1 tag. It lowers the count by 1 and at 0 plays one death clip; the
    /// count is not reset afterward, so 0 is stored for this object.
    /// </summary>
    public void HitStaticEnemyRifleee()
    {
        GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(hitEffect, 0.5f);
        enemyPower--;
        if (enemyPower == 0)
        {
            // A disabled collider is not hit by raycasts, so later shots pass through the dying
            // enemy.
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 2);
            PlayAudioClip(enemyDie2, hit.point, 1f, 15f);
            // Removed after 2.3 s, as the other 0.5-speed death clips are, so the fall below is seen.
            Destroy(hit.collider.gameObject, 2.3f);
            hit.collider.gameObject.animation["MRG_Daying_on_belt"].layer = 3;
            hit.collider.animation["MRG_Daying_on_belt"].speed = 0.5f;
            hit.collider.gameObject.animation.Play("MRG_Daying_on_belt");
        }

    }
    /// <summary>
    /// Gun-enemy kill. The enemyDie1 one-shot here overlaps the sounds PlayAudioClip plays, so a
    /// death can be heard as several clips at once.
    /// </summary>
    public void HitStaticEnemyGun()//Gun enemy kill
    {
        GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(hitEffect, 0.5f);
        enemyPower--;
        if (enemyPower == 0)
        {
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 2);
            int deathAnimation = Random.Range(0, 2);
            if (deathAnimation == 1)
            {
                PlayAudioClip(enemyDie1, hit.point, 1f, 15f);
                hit.collider.gameObject.animation["MG_Die_on_back"].layer = 3;
                hit.collider.animation["MG_Die_on_back"].speed = 0.5f;
                hit.collider.gameObject.animation.Play("MG_Die_on_back");
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 2.3f);
            }
            else
            {
                PlayAudioClip(enemyDie2, hit.point, 1f, 25f);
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
    /// Lying sniper: a single slow death clip at 0.2 speed, then removal after 2 s.
    /// </summary>
    public void HitSniperLyingEnemy()//Sniper Enemy 
    {
        GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(hitEffect, 0.5f);
        enemyPower--;
        if (enemyPower == 0)
        {
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 2);
            PlayAudioClip(enemyDie1, hit.point, 1f, 15f);
            hit.collider.gameObject.animation["Daying_lying"].layer = 3;
            hit.collider.animation["Daying_lying"].speed = 0.2f;
            hit.collider.gameObject.animation.Play("Daying_lying");
            hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            Destroy(hit.collider.gameObject, 2f);
            enemyPower = 2;
        }
    }

    /// <summary>
    /// Standing sniper: at 0 the enemy is swapped for a ragdoll at the hit point, which is removed
    /// after 5 s.
    /// </summary>
    public void HitSniperEnemy()
    {
        GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(hitEffect, 0.5f);
        enemyPower--;
        if (enemyPower == 0)
        {
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 2);
            PlayAudioClip(enemyDie2, hit.point, 1f, 15f);
            Destroy(hit.collider.gameObject);
            GameObject enemyDeath = (GameObject)Instantiate(enemyRegdollPrefab, hit.point, hit.collider.gameObject.transform.rotation);
            Destroy(enemyDeath, 5);
            enemyPower = 2;
        }
    }

    /// <summary>
    /// Parachute enemy: a random choice between a back fall removed after 2.5 s and a squat fall
    /// removed after 1.2 s.
    /// </summary>
    public void HitParachuteEnemy()//Parachute Enemy Kill
    {
        GameObject hitEffect = (GameObject)Instantiate(bloodEffect, hit.point, transform.rotation);
        Destroy(hitEffect, 0.5f);
        enemyPower--;
        if (enemyPower == 0)
        {
            hit.collider.enabled = false;
            audio.PlayOneShot(enemyDie1, 2);
            int deathAnimation = Random.Range(0, 2);
            if (deathAnimation == 1)
            {
                PlayAudioClip(enemyDie1, hit.point, 1f, 15f);
                hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
                hit.collider.animation["Daying_on_back"].speed = 0.5f;
                hit.collider.gameObject.animation.Play("Daying_on_back");
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 2.5f);
            }
            else
            {
                PlayAudioClip(enemyDie2, hit.point, 1f, 25f);
                hit.collider.gameObject.animation["Daying_squat"].layer = 4;
                hit.collider.animation["Daying_squat"].speed = 0.8f;
                hit.collider.gameObject.animation.Play("Daying_squat");
                hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                Destroy(hit.collider.gameObject, 1.2f);
            }
            enemyPower = 2;
        }
    }
    #endregion

    #region Hit Tank and Buildings
    public void HitTank()
    {
    }
    #endregion

    #region Functions for a quick damage and other Actvations
    /// <summary>
    /// Spawns smoke and fire at the hit collider's transform, so it needs hit from a recent
    /// raycast.
    /// </summary>
    public void BuildingFire()
    {
        Instantiate(prefabBuildingSmoke, hit.collider.transform.position, hit.collider.transform.rotation);
        Instantiate(prefabBuildingFire, hit.collider.transform.position, hit.collider.transform.rotation);
    }

    public void ActivateNextZombiesCollection()
    {
        collectionActivation = true;
        zombieActive = false;
    }

    /// <summary>
    /// Re-arms itself, so after the first call 1 s into the scene the flag is raised every 15 s.
    /// </summary>
    public void ForBirdsAudio()
    {
        isPlayBirdsAudio = true;
    Invoke("ForBirdsAudio", 15);
    }

    /// <summary>
    /// Re-arms itself every 20 s, matching its first delay from Start.
    /// </summary>
    public void ForCrowAudio()
    {
        isPlayCrowAudio = true;
        Invoke("ForCrowAudio", 20);
    }

    /// <summary>
    /// Re-arms itself every 9 s, matching its first delay from Start.
    /// </summary>
    public void ForWindCrossingAudio()
    {
        isPlayWindCrossingAudio = true;

        Invoke("ForWindCrossingAudio", 9);
    }


    /// <summary>
    /// Setting health to 0 makes the next OnGUI call show the death screen and freeze time.
    /// </summary>
    public void GameEndWrongly()
    {
        PlayerProperties.playerHealth = 0;

    }

    public void LevelExplosionTrue()
    {
        isPlayLevelExplosion = true;
    }

    /// <summary>
    /// Spawns the blast and three trucks at their marker transforms. The three methods below each
    /// spawn one more blast at its own marker.
    /// </summary>
    public void Blasta()
    {
        Instantiate(Blast, BlastPos.transform.position, BlastPos.transform.rotation);
        Instantiate(Truck1, TruckPos1.transform.position, TruckPos1.transform.rotation);
        Instantiate(Truck2, TruckPos2.transform.position, TruckPos2.transform.rotation);
        Instantiate(Truck3, TruckPos3.transform.position, TruckPos3.transform.rotation);
    }

    public void Blastab()
    {

        Instantiate(Blastaa, BlastPosa.transform.position, BlastPosa.transform.rotation);
    }

    public void Blastabc()
    {

        Instantiate(Blastabb, BlastPosab.transform.position, BlastPosab.transform.rotation);
    }

    public void Blastabcd()
    {

        Instantiate(Blastabcc, BlastPosabc.transform.position, BlastPosabc.transform.rotation);
    }
    #endregion

    #region Play Clip at Point
    /// <summary>
    /// Plays a clip positioned in the world on a temporary object and returns its AudioSource.
    /// </summary>
    public AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume, float distance)
    {
        GameObject audioObject = new GameObject("One shot audio");
        audioObject.transform.position = position;
        AudioSource source = audioObject.AddComponent<AudioSource>();
        source.clip = clip;

        source.volume = volume;
        // minDistance is the radius inside which the clip plays at full volume; callers pass 15 or
        // 25.
        source.minDistance = distance;

        source.Play();

        // The same clip also plays on this object's own source at volume 2, so the listener hears
        // it both positioned and at the player.
        this.audio.PlayOneShot(clip, 2);

        // The temporary object lives for the clip's length in seconds. Destroying it ends the
        // returned source too, so callers must not keep it past that.
        Destroy(audioObject, clip.length);

        return source;
    }
    #endregion



}
