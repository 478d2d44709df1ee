/*
 * Checks the ad scripts, the walker, mouse look, grass waves, a camera switch and a timed hint,
 * each on a bare object. Tests step frames through Host and read back the recorded ad and Android
 * calls, PlayerPrefs flags, live banner counts and transforms.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Ads, movement, the view and the small parts, each in a small scene.</summary>
public class SmallPartTests : GameTest
{
	[Fact]
	public void AdShowShowsAnAdForEachRaisedFlagAndClearsIt()
	{
		Make("Ads").AddComponent<AdShow>();
		// Two flags raised together give two Show calls in one step, and each flag is reset to 0.
		PlayerPrefs.SetInt("Pause", 1);
		PlayerPrefs.SetInt("LevelClear", 1);
		Host.Step();
		Assert.Equal(2, Host.AdCalls.Count(c => c == "Advertisement.Show"));
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelClear"));
		PlayerPrefs.SetInt("GameOver", 1);
		Host.Step(2);
		Assert.Equal(3, Host.AdCalls.Count(c => c == "Advertisement.Show"));
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
	}

	[Fact]
	public void TestAdShowBannerAtStartThenClickSwapsItForAnAd()
	{
		Make("Ads").AddComponent<TestAdShow>();
		Host.Step();
		Assert.Equal(1, Host.LiveBanners);
		Assert.Contains("BannerView.Show", Host.AdCalls);
		// The click removes the banner at once, but the ad is shown only on the next step, and
		// only once.
		Host.Click(250, 240);
		Assert.Equal(0, Host.LiveBanners);
		Assert.DoesNotContain("Advertisement.Show", Host.AdCalls);
		Host.Step();
		Assert.Single(Host.AdCalls, "Advertisement.Show");
		Host.Step();
		Assert.Single(Host.AdCalls, "Advertisement.Show");
	}

	[Fact]
	public void MenuBannerShowsWhileHideBannerIsZeroAndGoesAtOne()
	{
		Make("Ads").AddComponent<adshowmenu>();
		// A 1 already present at start is reset to 0 and the banner is shown; setting it to 1
		// later destroys the banner.
		PlayerPrefs.SetInt("HideBanner", 1);
		Host.Step(3);
		Assert.Equal(0, PlayerPrefs.GetInt("HideBanner"));
		Assert.Contains("BannerView.Show", Host.AdCalls);
		Assert.Equal(1, Host.LiveBanners);
		PlayerPrefs.SetInt("HideBanner", 1);
		Host.Step();
		Assert.Equal(0, Host.LiveBanners);
		Assert.Equal("BannerView.Destroy", Host.AdCalls.Last());
	}

	[Fact]
	public void LeadboltLoadsTheDisplayAdAndRetriesWhenAModuleFails()
	{
		LeadboltAd.loadDisplayAd();
		Assert.Equal(new[] { "AdController.initAdWithSectionId YOUR_LEADBOLT_SECTION_ID display", "AdController.loadAdToCache", "AdController.loadAd" }, Host.AdCalls);
		// A failed module repeats the same three calls, giving six in all.
		Make("Leadbolt").AddComponent<LeadboltAd>().SendMessage("onModuleFailedEvent", null);
		Assert.Equal(6, Host.AdCalls.Count);
	}

	[Fact]
	public void GuiTextureHidesAfterFiveSecondsOfScaledTime()
	{
		GameObject g = Make("Hint");
		g.AddComponent<GUITestClass>();
		GUITexture texture = g.GetComponent<GUITexture>();
		// The hint hides once five seconds of scaled time pass: it is still on at 4.9, a second at
		// timeScale 0 adds nothing, and 0.2 more hides it.
		Host.Wait(4.9f);
		Assert.True(texture.enabled);
		Time.timeScale = 0;
		Host.Wait(1);
		Assert.True(texture.enabled);
		Time.timeScale = 1;
		Host.Wait(0.2f);
		Assert.False(texture.enabled);
	}

	[Fact]
	public void WalkerMovesByTheAxesJumpsOnTheGroundAndFalls()
	{
		// The ground's top face is at y 0, and the player rests with its position at y 1.
		Box(Make("Ground", new Vector3(0, -0.5f, 0)), 1).size = new Vector3(100, 1, 100);
		GameObject player = Make("Player", new Vector3(0, 3, 0));
		player.AddComponent<FPSWalker>();
		Host.Wait(1);
		Assert.Equal(1f, player.transform.position.y, 3);
		Host.Axis("Horizontal", 1);
		Host.Wait(1);
		// A full Horizontal axis moves the player about six units in one second.
		Assert.InRange(player.transform.position.x, 5.5f, 6.1f);
		Host.Axis("Horizontal", 0);
		Host.Hold(KeyCode.Space, true);
		Host.Step(2);
		Host.Hold(KeyCode.Space, false);
		Host.Wait(0.2f);
		Assert.True(player.transform.position.y > 2);
		Host.Wait(1);
		Assert.Equal(1f, player.transform.position.y, 3);
	}

	[Fact]
	public void MouseTurnsTheViewByItsAxesAndStunJoltsThePitch()
	{
		GameObject head = Make("Head");
		MouseLook look = head.AddComponent<MouseLook>();
		Host.Axis("Mouse X", 1);
		Host.Axis("Mouse Y", 1);
		Host.Step(2);
		// Two steps at full axis give 30 on y and 330 on x, fifteen degrees per step each way.
		Assert.Equal(30f, head.transform.localEulerAngles.y, 2);
		Assert.Equal(330f, head.transform.localEulerAngles.x, 2);
		Host.Step(10);
		// The pitch stops at 300, that is -60, however long the axis is held.
		Assert.Equal(300f, head.transform.localEulerAngles.x, 2);
		look.axes = RotationAxes.MouseX;
		Host.Axis("Mouse Y", -1);
		Host.Step();
		// In MouseX mode the Mouse Y axis no longer changes the pitch.
		Assert.Equal(300f, head.transform.localEulerAngles.x, 2);
		Host.Axis("Mouse X", 0);
		look.Stun(10);
		Host.Step();
		// At -60 the first Stun has no room and leaves 300; with limits widened to ±90 the same
		// Stun reaches 290, that is -70.
		Assert.Equal(300f, head.transform.localEulerAngles.x, 2);
		look.minimumY = -90;
		look.maximumY = 90;
		look.Stun(10);
		Host.Step();
		Assert.Equal(290f, head.transform.localEulerAngles.x, 2);
	}

	[Fact]
	public void WavesDriftXUpAndYDown()
	{
		GameObject grass = Make("Grass");
		grass.AddComponent<Renderer>().material.SetVector("_WaveAndDistance", new Vector4(0, 0, 3, 2));
		grass.AddComponent<WaveAnimator>();
		Host.Wait(1);
		Vector4 wave = grass.renderer.material.GetVector("_WaveAndDistance");
		// x climbs and y drops by 0.01 to 0.2 in one second, while z and w keep the values set at
		// the start.
		Assert.InRange(wave.x, 0.01f, 0.2f);
		Assert.InRange(wave.y, -0.2f, -0.01f);
		Assert.Equal(3f, wave.z);
		Assert.Equal(2f, wave.w);
	}

	[Fact]
	public void Third2RestoresThePlayerCameraAfterItsFirstSwitch()
	{
		third2 view = Make("Switch").AddComponent<third2>();
		view.cam = Make("Cam");
		view.playercam = Make("PlayerCam");
		view.Player = Make("Model");
		view.ship = Make("Ship");
		Host.Step();
		// Pressing the switch rect turns the player camera off; after 1.6 seconds it is back on
		// and cam is off.
		Press(1088, 302.4f, 128, 72);
		Assert.False(view.playercam.activeSelf);
		Host.Wait(1.6f);
		Assert.True(view.playercam.activeSelf);
		Assert.False(view.cam.activeSelf);
		Assert.True(PlayerProperties.position2);
		NoErrors();
	}
}
