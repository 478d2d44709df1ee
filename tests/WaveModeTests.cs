/*
 * Builds a player with PlayerFire on the camera, a PlayerProperties holder, and five waves each
 * holding one tagged enemy, with only the first wave active. Every wall, effect and sound field
 * PlayerFire needs is filled by reflection, then one step runs. Tests shoot with Z, drop
 * PlayerProperties.playerHealth to 0 for the game over, and press screen rects or drawn textures
 * to check scores, wave unlocks and level loads. Fresh followed by Build restarts the scene inside
 * one test to check another setup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>PlayerFire, the wave mode, in a small scene: the player, five waves and their walls.</summary>
public class WaveModeTests : GameTest
{
	/// <summary>
	/// xUnit creates a new instance for each test, so each test gets its own scene.
	/// </summary>
	readonly PlayerFire fire;

	public WaveModeTests() { fire = Build(); }

	static PlayerFire Build()
	{
		GameObject camera = Make("Main Camera", new Vector3(0, 1, 0), "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		FPSWalker walker = camera.AddComponent<FPSWalker>();
		PlayerFire fire = camera.AddComponent<PlayerFire>();
		GameObject player = Make("Player");
		PlayerProperties properties = player.AddComponent<PlayerProperties>();
		properties.SPlayerRotation = player.AddComponent<PlayerFire1>();
		properties.SPlayerRotation.enabled = false;
		properties.GunTT = Make("GunTT");
		properties.GunTT.AddComponent<Animation>();
		properties.GunMachine = Make("GunMachine");
		properties.GunMachine.AddComponent<Animation>().AddClip(new AnimationClip("Fire", 0.1f), "Fire");
		properties.RL = Make("RL");
		fire.SPlayerProperties = properties;
		fire.fpcScript = walker;
		fire.character = camera.GetComponent<CharacterController>();
		fire.radarScript = Make("Radar").AddComponent<RadarSystem>();
		fire.guiSkin = Skin();
		fire.bloodEffect = Make("Blood");
		fire.level = Enumerable.Range(0, 5).Select(Wave).ToArray();
		foreach (string name in new[] { "JoystickBG", "JoystickGameObj", "touchPad", "wall1", "wall2", "wall3", "brokenWall1", "brokenWall2", "brokenWall3",
			"drums1", "drums2", "drums3", "wall1Effect", "wall2Effect", "wall3Effect", "rlRocket", "prefebRLPartical", "rocket" })
			typeof(PlayerFire).GetField(name).SetValue(fire, Make(name));
		foreach (string name in new[] { "enemyDie1", "enemyDie2", "buttonClick", "explosionSound", "FireSound" })
			typeof(PlayerFire).GetField(name).SetValue(fire, new AudioClip(name));
		Host.Step();
		return fire;
	}

	static GameObject Wave(int index)
	{
		GameObject wave = Make("Wave" + index);
		// Wave i holds one enemy at z 10 + i, right in front of the player.
		Enemy(10 + index).transform.parent = wave.transform;
		wave.SetActive(index == 0);
		return wave;
	}

	static GameObject Enemy(float z)
	{
		GameObject enemy = Make("Enemy", new Vector3(0, 0, z), "StaticEnemyRifle");
		enemy.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		enemy.AddComponent<Rigidbody>().useGravity = false;
		enemy.AddComponent<Animation>();
		return enemy;
	}

	/// <summary>
	/// Two Z presses 0.2 seconds apart, which these tests use to kill the enemy in front.
	/// </summary>
	void Kill()
	{
		Host.KeyDown(KeyCode.Z);
		Host.Wait(0.2f);
		Host.KeyDown(KeyCode.Z);
	}

	[Fact]
	public void AKillScoresTenAndAHigherScoreIsSavedAsTheBestAtDeath()
	{
		GameObject enemy = GameObject.FindWithTag("StaticEnemyRifle");
		// The second enemy at z 8 stands between the player and the wave-0 enemy at z 10 whenever
		// it is moved to x 0.
		GameObject other = Enemy(8);
		Box(Make("Ground", new Vector3(0, -20.5f, 0)), 40);
		other.transform.position = new Vector3(5, 0, 8);
		Host.KeyDown(KeyCode.Z);
		other.transform.position = new Vector3(0, 0, 8);
		Host.Wait(0.2f);
		Host.KeyDown(KeyCode.Z);
		// While it stands in front, the press leaves its collider on; once it steps aside, the
		// next press kills the enemy behind.
		Assert.True(other.GetComponent<CapsuleCollider>().enabled);
		other.transform.position = new Vector3(5, 0, 8);
		Host.Wait(0.2f);
		Host.KeyDown(KeyCode.Z);
		Host.Step();
		Assert.False(enemy.GetComponent<CapsuleCollider>().enabled);
		Assert.True(Drew("Score : 10"));
		// 27 is left after the three presses.
		Assert.Equal(27, fire.playerGunBurst);
		PlayerProperties.playerHealth = 0;
		Host.Step();
		// The best score is saved in the step where health reaches 0 and is drawn in the next.
		Assert.Equal(10, PlayerPrefs.GetInt("bestScore"));
		Host.Step();
		Assert.True(Drew("Best   : 10"));
		Assert.False(fire.fpcScript.enabled);
		Assert.False(fire.radarScript.enabled);

		Fresh();
		PlayerPrefs.SetInt("bestScore", 40);
		Build();
		Kill();
		PlayerProperties.playerHealth = 0;
		Host.Step(2);
		// A saved best of 40 outranks the new score of 10 and is kept.
		Assert.Equal(40, PlayerPrefs.GetInt("bestScore"));
		Assert.True(Drew("Best   : 40"));
		NoErrors();
	}

	[Fact]
	public void AClearedWaveUnlocksTheNextTenSecondsLater()
	{
		Kill();
		Host.Wait(4);
		Assert.True(Drew("texNextLevel"));
		Assert.True(fire.wall1Effect.activeSelf);
		// The next wave is still inactive 12 seconds after the kill and active by 14.
		Host.Wait(8);
		Assert.False(fire.level[1].activeSelf);
		Host.Wait(2);
		Assert.True(fire.level[1].activeSelf);
		Assert.True(fire.wall1 == null);
		Assert.True(fire.brokenWall1.activeSelf);
		Assert.False(fire.drums1.activeSelf);
		Assert.Equal(1, fire.levelActive);
		Assert.Equal(2, PlayerFire.stage);
		Assert.False(fire.level[2].activeSelf);
	}

	[Fact]
	public void PauseResumesWithAnAdmobAdAndItsOtherButtonsAndGameOverLoadLevels()
	{
		Fresh();
		// With SoundOn set to False, resuming leaves the listener volume at 0.
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerFire quiet = Build();
		Host.KeyDown(KeyCode.Escape);
		Assert.True(PlayerFire.isPause);
		Host.Step();
		Assert.True(Drew("paused"));
		Assert.False(quiet.fpcScript.enabled);
		// The first button in the pause panel resumes and records an Admob call; the next two
		// buttons load levels 2 and 1.
		Press(204.8f, 324, 216, 72);
		Assert.False(PlayerFire.isPause);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Contains("Share.DisplayAdmob", Host.AdCalls);
		Host.Step();
		PressDrawn("texPause");
		Press(524.8f, 324, 216, 72);
		Assert.Equal(2, Application.loadedLevel);

		Fresh();
		Build();
		PressDrawn("texPause");
		Press(844.8f, 324, 216, 72);
		Assert.Equal(1, Application.loadedLevel);

		Fresh();
		Build();
		PlayerProperties.playerHealth = 0;
		Host.Step();
		Assert.True(Drew("GameOver"));
		// The game-over button loads level 1 and records the Android call below.
		Press(716.8f, 324, 216, 72);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.hideInMobi", Host.AndroidCalls);
	}
}
