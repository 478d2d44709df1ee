/*
 * Draws the main menu with Unity's immediate-mode GUI and keeps the music and sound choices in
 * PlayerPrefs as the strings "True" or "False". Start normalises both keys and loads the button
 * textures from Resources. OnGUI reads the keys every frame to pick each toggle's texture, and
 * writes them back when a toggle is clicked. Update applies the music key to the global listener
 * volume and flips a quit-confirmation mode on Escape, and OnGUI swaps the whole menu for a quit
 * dialog while that mode is on.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	private Texture2D mainMenuBtnBG;

	private Texture missionBtn;

	private Texture helpBtn;

	private Texture helpText;

	private Texture startBtn;

	private Texture instructionBG;

	private Texture backText;

	private Texture musicOnText;

	private Texture musicOffText;

	private Texture texShare;

	private Texture texApp;

	private Texture texSoundOn;

	private Texture texSoundOff;

	private Texture texTitle;

	private Texture texBG;

	private Texture texQuit;

	private Texture texTryMe;

	public Texture texMenu;

	public AudioClip buttonClick;

	private bool isQuit;

	public GUISkin mySkin;

	/// <summary>
	/// Screen size is read once in the constructor, and every button rectangle scales from these
	/// cached values rather than from the live Screen size.
	/// </summary>
	private float SW;

	private float SH;

	private Rect rectTryMe;

	private bool istexTryMe;

	public GameObject MenuAudio;

	[NonSerialized]
	public static AndroidJavaClass pluginClass;

	[NonSerialized]
	public static AndroidJavaObject jObject;

	public Menu()
	{
		SW = Screen.width;
		SH = Screen.height;
		// Square whose side is 25.6% of screen height, anchored at the bottom-left corner; at a
		// height of 1000 it is 256x256 at y 744.
		rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
		istexTryMe = true;
	}

	public virtual void Start()
	{
		// Any stored value other than "False", including a missing key, is rewritten as "True", so
		// both preferences default to on.
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
		}
		if (PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
		LoadMyResources();
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isQuit = !isQuit;
		}
		// This runs every frame, so a music toggle made in OnGUI reaches AudioListener.volume on
		// the next Update. AudioListener.volume is global, so "MusicOn" set to "False" silences
		// all audio, click sounds included.
		if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			AudioListener.volume = 1f;
		}
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			AudioListener.volume = 0;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texMenu);
		// While isQuit is false the normal menu is drawn; Escape or the dialog's second button
		// switches between the two views.
		if (!isQuit)
		{
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				// Width and height both come from SH so buttons keep their aspect ratio, while x
				// comes from SW; at 1280x720 this button sits at (230.4, 144) and is 108x141.12.
				if (GUI.Button(new Rect(SW * 0.18f, SH * 0.2f, SH * 0.15f, SH * 0.196f), musicOnText, mySkin.customStyles[0]))
				{
					PlayerPrefs.SetString("MusicOn", "False");
					PlayerPrefs.Save();
				}
			}
			else if (GUI.Button(new Rect(SW * 0.18f, SH * 0.2f, SH * 0.15f, SH * 0.196f), musicOffText, mySkin.customStyles[0]))
			{
				PlayerPrefs.SetString("MusicOn", "True");
				PlayerPrefs.Save();
			}
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				if (GUI.Button(new Rect(SW * 0.04f, SH * 0.2f, SH * 0.15f, SH * 0.196f), texSoundOn, mySkin.customStyles[0]))
				{
					PlayerPrefs.SetString("SoundOn", "False");
					PlayerPrefs.Save();
				}
			}
			else if (GUI.Button(new Rect(SW * 0.04f, SH * 0.2f, SH * 0.15f, SH * 0.196f), texSoundOff, mySkin.customStyles[0]))
			{
				PlayerPrefs.SetString("SoundOn", "True");
				PlayerPrefs.Save();
			}
			// The play button is 1.2 times the toggle size and sits a little higher, at 17.5% of
			// height.
			if (GUI.Button(new Rect(SW * 0.43f, SH * 0.175f, SH * 0.15f * 1.2f, SH * 0.196f * 1.2f), missionBtn, mySkin.customStyles[0]))
			{
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				// A coroutine runs synchronously up to its first yield, so the activity indicator
				// is already started before scene index 2 is requested.
				StartCoroutine_Auto(Load());
				Application.LoadLevel(2);
			}
			if (GUI.Button(new Rect(SW * 0.18f, SH * 0.73f, SH * 0.15f, SH * 0.196f), texApp, mySkin.customStyles[0]))
			{
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				if (Application.platform != RuntimePlatform.WindowsEditor)
				{
					Application.OpenURL("https://play.google.com/store/search?q=drasadex&c=apps");
				}
			}
			// GUI.Button comes first in the condition so the button is drawn every frame; the
			// sound check only gates the click sound.
			if (GUI.Button(new Rect(SW * 0.04f, SH * 0.73f, SH * 0.15f, SH * 0.196f), texShare, mySkin.customStyles[0]) && PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(buttonClick, 2);
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
			GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.3f, SW * 0.5f, SH * 0.421f), texQuit);
			// Both dialog buttons show an empty label over the texQuit image; the left one exits
			// the application and the right one, offset by 33.5% of width, closes the dialog.
			if (GUI.Button(new Rect(SW * 0.26f, SH * 0.3f + SH * 0.28f, SH * 0.25f, SH * 0.13f), string.Empty, mySkin.customStyles[0]))
			{
				Application.Quit();
			}
			if (GUI.Button(new Rect(SW * 0.26f + SW * 0.335f, SH * 0.3f + SH * 0.28f, SH * 0.25f, SH * 0.13f), string.Empty, mySkin.customStyles[0]))
			{
				isQuit = false;
			}
		}
	}

	public virtual void LoadMyResources()
	{
		mainMenuBtnBG = (Texture2D)Resources.Load("buttonsBg", typeof(Texture2D));
		missionBtn = (Texture)Resources.Load("Play_Btn", typeof(Texture));
		helpBtn = (Texture)Resources.Load("helpBtn", typeof(Texture));
		helpText = (Texture)Resources.Load("HelpScreen", typeof(Texture));
		instructionBG = (Texture)Resources.Load("instructionBG", typeof(Texture));
		musicOnText = (Texture)Resources.Load("Music_On_Btn", typeof(Texture));
		musicOffText = (Texture)Resources.Load("Music_Off_Btn", typeof(Texture));
		texShare = (Texture)Resources.Load("Share_Btn", typeof(Texture));
		texApp = (Texture)Resources.Load("more_apps_btn", typeof(Texture));
		texSoundOn = (Texture)Resources.Load("Sound_On_Btn", typeof(Texture));
		texSoundOff = (Texture)Resources.Load("Sound_Off_Btn", typeof(Texture));
		texTitle = (Texture)Resources.Load("texTitle", typeof(Texture));
		texBG = (Texture)Resources.Load("texBG", typeof(Texture));
		texQuit = (Texture)Resources.Load("texQuit", typeof(Texture));
		texTryMe = (Texture)Resources.Load("texTryMe", typeof(Texture));
	}

	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}
}
