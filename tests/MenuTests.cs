/*
 * Exercises the main menu of scene 0 and a minimal Menu built in code, pressing fixed rects and
 * Escape. The tests check how MusicOn and SoundOn prefs are normalised and saved, how
 * AudioListener.volume follows music, and the logs Host keeps of sounds, opened URLs, ad and
 * Android calls and quit requests. WindowsEditor is checked to suppress sharing and the second
 * store link.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// One step lets the menu's start-up code run and draw.
	/// </summary>
	void LoadMenu() { Host.Load(0); Host.Step(); }

	[Fact]
	public void PlayButtonNormalisesPrefsDrawsAndPlaysLevelOne()
	{
		// An unrecognised "yes" and a missing SoundOn are both saved back as "True".
		PlayerPrefs.SetString("MusicOn", "yes");
		LoadMenu();
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.True(Drew("BG"));
		Press(192, 180, 144, 43.2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("buttonClick", Host.Sounds);
		NoErrors();
	}

	[Fact]
	public void SoundOffStaysOffAndPlayIsSilent()
	{
		// With sound off, volume is 0 and Play makes no click.
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerPrefs.SetString("MusicOn", "False");
		LoadMenu();
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal(0f, AudioListener.volume);
		Press(192, 180, 144, 43.2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Host.Sounds);
	}

	[Fact]
	public void SettingsToggleMusicAndSoundThenCancel()
	{
		LoadMenu();
		// Settings: the music toggle at (320, 396) flips MusicOn and the volume. The sound toggle
		// at (857.6, 396) flips SoundOn, a second music press restores volume 1, and the small
		// rect at the top right closes settings.
		Press(192, 259.2f, 216, 57.6f);
		Host.Step();
		Assert.True(Drew("seeting"));
		Press(320, 396, 144, 144);
		Host.Step();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(0f, AudioListener.volume);
		Press(857.6f, 396, 144, 288);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Press(320, 396, 144, 144);
		Host.Step();
		Assert.Equal(1f, AudioListener.volume);
		Press(1088, 172.8f, 51.2f, 28.8f);
		Host.Step();
		Assert.False(Drew("seeting"));
		Assert.True(Drew("BG"));
	}

	[Fact]
	public void HelpUntilAnyKeyShareAndMoreApps()
	{
		LoadMenu();
		// The help screen replaces the background until any key is pressed.
		Press(192, 460.8f, 108, 57.6f);
		Host.Step();
		Assert.True(Drew("helpscreen"));
		Assert.False(Drew("BG"));
		Host.KeyDown(KeyCode.Space);
		Assert.True(Drew("BG"));
		// Share needs a confirming click at (170, 560). The more-apps button opens one link after
		// a wait, and a click at (170, 396) opens a second.
		Press(192, 532.8f, 108, 57.6f);
		Host.Click(170, 560);
		Assert.Contains("Share.share", Host.AdCalls);
		Press(192, 374.4f, 216, 57.6f);
		Host.Wait(1);
		Assert.Single(Host.OpenedUrls, "https://play.google.com/store/search?q=demoapps");
		Host.Click(170, 396);
		Assert.Contains("https://play.google.com/store/search?q=sampleapps&c=apps&hl=en", Host.OpenedUrls);
	}

	[Fact]
	public void TheWindowsEditorNeitherSharesNorOpensTheStoreFromTheButton()
	{
		// On WindowsEditor the same presses neither share nor open the second link.
		Host.Platform = RuntimePlatform.WindowsEditor;
		LoadMenu();
		Press(192, 532.8f, 108, 57.6f);
		Host.Click(170, 560);
		Press(192, 374.4f, 216, 57.6f);
		Host.Click(170, 396);
		Assert.DoesNotContain("Share.share", Host.AdCalls);
		Assert.DoesNotContain("https://play.google.com/store/search?q=sampleapps&c=apps&hl=en", Host.OpenedUrls);
	}

	[Fact]
	public void EscapeTogglesTheQuitDialogOfBothMenus()
	{
		LoadMenu();
		// The main menu's quit box: the rect at x 832 cancels and the one at x 281.6 quits.
		Host.KeyDown(KeyCode.Escape);
		Assert.True(Drew("quit-box"));
		Press(832, 345.6f, 230.4f, 72);
		Host.Step();
		Assert.True(Drew("BG"));
		Assert.False(Host.QuitRequested);
		Host.KeyDown(KeyCode.Escape);
		Press(281.6f, 345.6f, 230.4f, 72);
		Assert.True(Host.QuitRequested);

		// A fresh engine runs the small menu alone. Its texQuit dialog toggles with Escape; x
		// 761.6 cancels and x 332.8 quits.
		Fresh();
		SmallMenu();
		Host.KeyDown(KeyCode.Escape);
		Assert.True(Drew("texQuit"));
		Host.KeyDown(KeyCode.Escape);
		Assert.False(Drew("texQuit"));
		Host.KeyDown(KeyCode.Escape);
		Press(761.6f, 417.6f, 180, 93.6f);
		Host.Step();
		Assert.False(Drew("texQuit"));
		Host.KeyDown(KeyCode.Escape);
		Press(332.8f, 417.6f, 180, 93.6f);
		Assert.True(Host.QuitRequested);
	}

	Menu SmallMenu()
	{
		// Gives the menu only what it draws and plays, a skin with 14 custom styles, a background
		// and a click. One step lets it start.
		GameObject g = Make("Menu");
		g.AddComponent<AudioSource>();
		Menu menu = g.AddComponent<Menu>();
		menu.mySkin = Skin();
		menu.texMenu = Tex("texMenu");
		menu.buttonClick = new AudioClip("click");
		Host.Step();
		return menu;
	}

	[Fact]
	public void MenuTogglesMusicPlaysLevelTwoAndOpensMoreApps()
	{
		// Any SoundOn other than "False" normalises to "True".
		PlayerPrefs.SetString("SoundOn", "nonsense");
		SmallMenu();
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		// In order, these rects toggle music, open the more-apps link and start play. Play begins
		// the activity indicator and loads level 2.
		Press(230.4f, 144, 108, 141.12f);
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Press(230.4f, 525.6f, 108, 141.12f);
		Assert.Contains("https://play.google.com/store/search?q=drasadex&c=apps", Host.OpenedUrls);
		Press(550.4f, 126, 129.6f, 169.344f);
		Assert.Contains("Handheld.StartActivityIndicator", Host.AndroidCalls);
		Assert.Equal(2, Application.loadedLevel);
		NoErrors();
	}
}
