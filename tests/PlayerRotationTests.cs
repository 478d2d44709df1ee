/*
 * Exercises PlayerRotation's firing, pickups, pause and game-over screens. Build puts it on a main
 * camera at y 1, beside a PlayerProperties holder with a disabled PlayerFire1, the two gun
 * objects, audio clips and one Effect object reused for every prefab field. Targets are 2-unit
 * boxes tagged by kind on the camera's line ahead, so Fire() hits the nearest. Screens are driven
 * by PressDrawn on texture names, and results are read from enemyPower, DplayerGunBurst,
 * Host.Sounds and loaded levels.
 */
using UnityEngine;
using Xunit;

/// <summary>PlayerRotation, the TT-only player, in a small scene with the example's levels registered.</summary>
public class PlayerRotationTests : GameTest
{
	readonly PlayerRotation player;
	/// <summary>
	/// The base constructor runs first, so Build always works in a fresh engine.
	/// </summary>
	public PlayerRotationTests() { player = Build(); }

	static PlayerRotation Build()
	{
		GameObject effect = Make("Effect");
		GameObject camera = Make("Main Camera", new Vector3(0, 1, 0), "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		PlayerRotation player = camera.AddComponent<PlayerRotation>();
		player.character = camera.GetComponent<CharacterController>();
		player.cameraPos = Make("CameraPos");
		GameObject holder = Make("Player");
		PlayerProperties properties = holder.AddComponent<PlayerProperties>();
		properties.SPlayerRotation = holder.AddComponent<PlayerFire1>();
		properties.SPlayerRotation.enabled = false;
		properties.GunTT = Make("GunTT");
		// The TT object needs its TTFire clip, here 0.3 s long.
		properties.GunTT.AddComponent<Animation>().AddClip(new AnimationClip("TTFire", 0.3f), "TTFire");
		properties.GunMachine = Make("GunMachine");
		player.SPlayerProperties = properties;
		player.guiSkin = Skin();
		player.prefebFireEffect = player.prefebMetal = player.enemyRegdollPrefab = player.prefabExplosion = effect;
		player.TTFireSound = new AudioClip("TTFireSound");
		player.metalSound = new AudioClip("metalSound");
		// One step runs the player's start-up code before any test input.
		Host.Step();
		return player;
	}

	static GameObject Target(string tag, float z)
	{
		GameObject target = Make(tag, new Vector3(0, 1, z), tag);
		Box(target, 2);
		target.AddComponent<Animation>();
		return target;
	}

	[Fact]
	public void TtKillsEnemy1InTwoHitsAndRestartHidesTheAdAndLoadsLevelOne()
	{
		// Two Enemy1 boxes at z 10 and z 12 share the line of fire. The first hit plays
		// StandingGetHit and sets enemyPower to 1.
		GameObject enemy = Target("Enemy1", 10);
		GameObject other = Target("Enemy1", 12);
		Fire();
		Assert.Equal(1, player.enemyPower);
		Assert.True(enemy.animation.IsPlaying("StandingGetHit"));
		// With the first enemy hidden, a shot hits the second, which survives one hit.
		enemy.SetActive(false);
		Host.Wait(0.4f);
		Fire();
		Host.Step();
		Assert.False(other == null);
		// The first enemy's second hit destroys it, leaving enemyPower 2 and the TT at 8 − 3 = 5.
		// The waits of 0.4 s and 0.7 s reopen the TT between shots.
		enemy.SetActive(true);
		Host.Wait(0.7f);
		Fire();
		Assert.Equal(2, player.enemyPower);
		Assert.Equal(5, player.DplayerGunBurst);
		Host.Step();
		Assert.True(enemy == null);
		Assert.NotNull(GameObject.Find("Effect(Clone)"));
		// Escape pauses, and texRestart makes the Android hide call before loading level 1.
		Host.KeyDown(KeyCode.Escape);
		Assert.True(player.isPause);
		PressDrawn("texRestart");
		Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.hideInMobi", Host.AndroidCalls);
		Assert.Equal(1, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void ContainerHitsSoundAndAShotHealthBoxRefillsHealth()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		GameObject container = Target("Container", 10);
		Fire();
		Assert.Contains("metalSound", Host.Sounds);
		Object.Destroy(container);
		GameObject health = Target("Health", 10);
		// Shooting a Health box raises 300 to 999.9999 and deactivates it. The clock bar is drawn
		// 999.9999 / 1000 × 239 / 1.23 wide.
		PlayerProperties.playerHealth = 300;
		Host.Wait(0.4f);
		Fire();
		Assert.Equal(999.9999f, PlayerProperties.playerHealth);
		Assert.False(health.activeSelf);
		Host.Step();
		Assert.Equal(999.9999f / 1000 * 239 / 1.23f, Drawn("clockFG").Rect.width, 2);
	}

	[Fact]
	public void TouchesFireRocketsThatDestroyEnemiesTanksAndTheHeli()
	{
		// texRL selects rockets. The enemy is destroyed within 0.6 s, not in the frame of launch.
		PressDrawn("texRL");
		GameObject enemy = Target("Enemy1", 10);
		Fire();
		Host.Step();
		Assert.False(enemy == null);
		Host.Wait(0.6f);
		Assert.True(enemy == null);
		Fire();
		Host.Step();
		// After two rockets the HUD reads "1/10", and the tank's rocket takes it to "0/10". The
		// waits of 1.1 s let the launcher reload.
		Assert.True(Drew("1/10"));
		GameObject tank = Target("MiniTank", 10);
		Host.Wait(1.1f);
		Fire();
		Host.Wait(0.6f);
		Assert.True(tank == null);
		Assert.True(Drew("0/10"));
		GameObject heli = Make("Apache(Clone)");
		heli.AddComponent<AudioSource>();
		Target("Heli", 10);
		Host.Wait(1.1f);
		Fire();
		Host.Wait(0.6f);
		Assert.False(heli == null);
		// The rocket hit alone leaves Apache(Clone) in place; it goes only after checkHit is run.
		player.StartCoroutine(player.checkHit());
		Host.Wait(0.6f);
		Assert.True(heli == null);
	}

	[Fact]
	public void PauseResumesAndGameOverRestartsOrGoesToTheMenu()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		// While unpaused, each step re-enables the Apache rotor's audio; pausing turns it off.
		AudioSource rotor = Make("Apache(Clone)").AddComponent<AudioSource>();
		rotor.enabled = false;
		Host.Step();
		Assert.True(rotor.enabled);
		PressDrawn("texPause");
		Assert.True(player.isPause);
		Assert.False(rotor.enabled);
		PressDrawn("texResume");
		Assert.False(player.isPause);
		Host.Step();
		Assert.True(rotor.enabled);
		PressDrawn("texPause");
		// texMenu loads scene 0 with the same Android hide call.
		PressDrawn("texMenu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.hideInMobi", Host.AndroidCalls);

		// A new engine and player: at 0 health the Game Over screen shows, the weapon falls to 0
		// and the TT is hidden. texRestart loads level 1.
		Fresh();
		PlayerRotation again = Build();
		PlayerProperties.playerHealth = 0;
		Host.Step(2);
		Assert.True(Drew("Game Over"));
		Assert.Equal(0, again.SelWeapon);
		Assert.False(again.SPlayerProperties.GunTT.activeSelf);
		PressDrawn("texRestart");
		Assert.Equal(1, Application.loadedLevel);
	}
}
