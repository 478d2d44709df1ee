/*
 * Drives the player's PlayerFire1 through the ways a player can act. PressDrawn presses HUD
 * buttons found by the label they were drawn with. Press targets fixed rects on the pause, failure
 * and clear screens. Fire touches the fire button, and MoveTo moves the main camera, which carries
 * the player. After each action the tests read the weapon counters directly, such as
 * playerGunBurst, DplayerGunBurst, counterRL, countReload and enemyPower. Waits of 0.2 s or 1.1 s
 * between shots let each weapon's fire-rate gate reopen. Control_bool, isPause and the
 * LevelNObjectives counters are statics, so they persist across loads until the base class resets
 * them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player in the example's levels: PlayerFire1 with its guns, HUD and screens.</summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// Only x and z change; y stays at 1.
	/// </summary>
	static void MoveTo(float x, float z) { Camera.main.transform.position = new Vector3(x, 1, z); }

	[Fact]
	public void WeaponButtonsSwitchGunsAndEachFiresByTouch()
	{
		PlayerFire1 fire = LoadLevel(1);
		PlayerProperties guns = fire.SPlayerProperties;
		// Level 1 starts on gun 2, the machine gun, whose 30-round burst drops to 29 on one touch.
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedGun"));
		Fire();
		Assert.Equal(29, fire.playerGunBurst);
		Assert.Contains("FireSound", Host.Sounds);
		// Button "3" selects the TT with an 8-round magazine, and button "2" selects the launcher
		// with 20 rockets.
		PressDrawn("3");
		Assert.True(guns.GunTT.activeSelf);
		Assert.False(guns.GunMachine.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedGun"));
		Fire();
		Assert.Equal(7, fire.DplayerGunBurst);
		PressDrawn("2");
		Assert.True(guns.RL.activeSelf);
		Assert.False(guns.GunTT.activeSelf);
		Fire();
		Assert.Equal(19, fire.counterRL);
		Rigidbody rocket = GameObject.Find("Rocket(Clone)").GetComponent<Rigidbody>();
		// One step after launch, the rocket's rigidbody is already moving fast along +z past the
		// player.
		Host.Step();
		Assert.True(rocket.velocity.z > 50);
		Assert.True(rocket.position.z > 2);
		NoErrors();
	}

	[Fact]
	public void TtFiresEightThenReloadsToEight()
	{
		PlayerFire1 fire = LoadLevel(1);
		PressDrawn("3");
		// Each round tries two touches in the same frame, and only the first fires. The 0.35 s
		// wait then reopens the TT's gate, taking the count from 7 down to 1.
		for (int shot = 1; shot <= 7; shot++)
		{
			Fire();
			Assert.Equal(8 - shot, fire.DplayerGunBurst);
			Fire();
			Assert.Equal(8 - shot, fire.DplayerGunBurst);
			Host.Wait(0.35f);
		}
		// With one round left, the next touch ends with the count back at 8 and TTReload playing.
		Fire();
		Assert.Equal(8, fire.DplayerGunBurst);
		Assert.True(fire.SPlayerProperties.GunTT.animation.IsPlaying("TTReload"));
	}

	[Fact]
	public void MachineGunReloadTakesThirtyFromTheReserveAndLocksOut()
	{
		PlayerFire1 fire = LoadLevel(1);
		// Thirty shots 0.12 s apart empty the 30-round magazine. The reload then takes 30 from the
		// 240 reserve, leaving 210, and sets timeReload 3–4 s ahead.
		for (int shot = 0; shot < 30; shot++)
		{
			Host.Wait(0.12f);
			Fire();
		}
		Assert.Equal(30, fire.playerGunBurst);
		Assert.Equal(210, fire.countReload);
		Assert.InRange(fire.timeReload - Time.time, 3f, 4f);
		// During the lockout a touch fires nothing, and the scope button does not engage.
		Host.Wait(1.1f);
		Fire();
		Assert.Equal(30, fire.playerGunBurst);
		PressDrawn("scope 1");
		Assert.False(PlayerFire1.isSnipper);
		// Waiting until just past timeReload frees the gun, and the next shot takes 30 to 29.
		Host.Wait(fire.timeReload - Time.time + 0.1f);
		Fire();
		Assert.Equal(29, fire.playerGunBurst);
	}

	[Fact]
	public void TheLastRocketHidesTheLauncherAndThenItClicksEmpty()
	{
		PlayerFire1 fire = LoadLevel(1);
		// Starting with one rocket, firing it hides rlRocket, and it stays hidden. A later touch
		// only plays EmptyBurstSound, so exactly one Rocket(Clone) exists.
		fire.counterRL = 1;
		PressDrawn("2");
		Fire();
		Assert.Equal(0, fire.counterRL);
		Assert.False(fire.rlRocket.activeSelf);
		Host.Wait(1.1f);
		Assert.False(fire.rlRocket.activeSelf);
		Fire();
		Assert.Equal(0, fire.counterRL);
		Assert.Contains("EmptyBurstSound", Host.Sounds);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Rocket(Clone)");
	}

	[Fact]
	public void ScopeTogglesTheFieldOfView()
	{
		PlayerFire1 fire = LoadLevel(1);
		PressDrawn("scope 1");
		Host.Step();
		// The scope narrows the field of view to 10 and draws the "snipper" overlay. A second
		// press restores 40.
		Assert.Equal(10f, fire.camera.fieldOfView);
		Assert.True(Drew("snipper"));
		PressDrawn("scope 1");
		Host.Step();
		Assert.Equal(40f, fire.camera.fieldOfView);
	}

	[Fact]
	public void MouseAndZFireOnlyInTheWindowsEditor()
	{
		PlayerFire1 fire = LoadLevel(1);
		// Holding Z fires nothing on the default platform. After switching Host.Platform to
		// WindowsEditor, one step fires.
		Host.Hold(KeyCode.Z, true);
		Host.Step();
		Assert.Equal(30, fire.playerGunBurst);
		Host.Platform = RuntimePlatform.WindowsEditor;
		Host.Step();
		Assert.Equal(29, fire.playerGunBurst);
	}

	[Fact]
	public void TwoCentreShotsKillAnEnemyAndAShotHealthBoxHeals()
	{
		PlayerFire1 fire = LoadLevel(1);
		GameObject soldier = Soldiers(fire)[0];
		// The first centre shot sets enemyPower to 1. The second, 0.2 s later, kills the soldier:
		// its collider goes off, one of two death clips plays and an enemyDie sound is heard.
		Fire();
		Assert.Equal(1, fire.enemyPower);
		Host.Wait(0.2f);
		Fire();
		Assert.False(soldier.GetComponent<CapsuleCollider>().enabled);
		Assert.True(soldier.animation.IsPlaying("Die_knocked_forward") || soldier.animation.IsPlaying("Die_knocked_backward"));
		Assert.Contains(Host.Sounds, s => s.StartsWith("enemyDie"));
		Host.Wait(1.4f);
		Assert.True(soldier == null);

		// At x −4 the centre line meets the level's health box. Shooting it raises 500 to 999.9999
		// and deactivates the box.
		PlayerProperties.playerHealth = 500;
		GameObject health = GameObject.FindWithTag("Health");
		MoveTo(-4, 0);
		Host.Wait(0.2f);
		Fire();
		Assert.Equal(999.9999f, PlayerProperties.playerHealth);
		Assert.False(health.activeSelf);
		NoErrors();
	}

	[Fact]
	public void EachEnemyNeedsTwoHitsOfItsOwnWhateverWasHitBefore()
	{
		PlayerFire1 fire = LoadLevel(1);
		// A Rocket1-tagged box at z 5 blocks the centre line, and boats are hidden. The far
		// soldier is retagged StaticEnemyGun and held in place, so it can be hit from here.
		GameObject rocketTarget = Make("RocketTarget", new Vector3(0, 1, 5), "Rocket1");
		Box(rocketTarget, 1);
		rocketTarget.AddComponent<Animation>();
		GameObject soldier = Soldiers(fire)[0];
		GameObject gunner = Soldiers(fire)[1];
		gunner.tag = "StaticEnemyGun";
		gunner.GetComponent<EnemyScriptActiveDeactive>().enabled = false;
		gunner.GetComponent<PatrolBehavior>().enabled = false;
		foreach (GameObject boat in GameObject.FindGameObjectsWithTag("Boats")) boat.SetActive(false);
		Fire();
		Host.Wait(0.2f);
		Fire();
		// Two hits on the Rocket1 box leave enemyPower at 0.
		Assert.Equal(0, fire.enemyPower);
		Host.Wait(0.2f);
		Fire();
		// With the soldier hidden, the shot reaches the gunner. The gunner's collider stays on, so
		// one hit of its own is not enough.
		soldier.SetActive(false);
		Host.Wait(0.2f);
		Fire();
		Assert.True(gunner.GetComponent<CapsuleCollider>().enabled);
		soldier.SetActive(true);
		Host.Wait(0.2f);
		// The soldier's second hit kills it even though the gunner was hit in between, and the
		// gunner's second hit then kills it too.
		Fire();
		Assert.False(soldier.GetComponent<CapsuleCollider>().enabled);
		Host.Wait(0.2f);
		Fire();
		Assert.False(gunner.GetComponent<CapsuleCollider>().enabled);
		Assert.Equal(2, fire.enemyPower);
	}

	[Fact]
	public void MetalConcreteAndDirtHitsMakeEffectsAndSounds()
	{
		PlayerFire1 fire = LoadLevel(1);
		foreach (string tag in new[] { "Metal", "Concrete", "Dirt" })
		{
			// Each surface tag gets its own wall at z 5. The 0.2 s wait before each shot reopens
			// the gun.
			GameObject wall = Make(tag, new Vector3(0, 1, 5), tag);
			Box(wall, 1);
			Host.Wait(0.2f);
			Fire();
			Object.Destroy(wall);
		}
		Assert.Contains("metalSound", Host.Sounds);
		Assert.Contains("concreteSound", Host.Sounds);
		Assert.Contains("dirtSound", Host.Sounds);
		Assert.NotNull(GameObject.Find("Effect(Clone)"));
		Assert.Equal(2, fire.enemyPower);
	}

	[Fact]
	public void HudShowsHealthAmmoCrosshairObjectivesAndCampBanners()
	{
		LoadLevel(1);
		// The objectives text shows until Space is pressed. The ammo readouts are drawn for each
		// gun.
		Assert.True(Drew("Objectives: \n\n1.Destroy 3 Vehicles\n\n2.Kill All Enemies"));
		Assert.True(Drew("targetPointer"));
		Assert.True(Drew("8 / ∞") && Drew("20 / 20") && Drew("30 /240"));
		// The bar width is health / 1000 × 239 / 1.23, so at full health it is 239 / 1.23 ≈ 194.3.
		Assert.Equal(239 / 1.23f, Drawn("bar 1").Rect.width, 2);
		Assert.False(Drew("enterinenemycamp"));
		Host.KeyDown(KeyCode.Space);
		Host.Step();
		Assert.False(Drew("Objectives: \n\n1.Destroy 3 Vehicles\n\n2.Kill All Enemies"));
		// z 5 lies inside the first camp's banner zone, and z 45 swaps to the second camp's
		// banner.
		MoveTo(0, 5);
		Host.Step();
		Assert.True(Drew("enterinenemycamp"));
		MoveTo(0, 45);
		Host.Step();
		Assert.False(Drew("enterinenemycamp"));
		Assert.True(Drew("secondcamp"));
	}

	[Fact]
	public void TheHealthBarKeepsTheLastValueAtExactlyAThousand()
	{
		LoadLevel(1);
		PlayerProperties.playerHealth = 500;
		Host.Step();
		Assert.Equal(500 / 1000f * 239 / 1.23f, Drawn("bar 1").Rect.width, 2);
		// Health of exactly 1000 does not redraw the bar, so it keeps the width for 500: 500 /
		// 1000 × 239 / 1.23 ≈ 97.2.
		PlayerProperties.playerHealth = 1000;
		Host.Step();
		Assert.Equal(500 / 1000f * 239 / 1.23f, Drawn("bar 1").Rect.width, 2);
	}

	[Fact]
	public void PauseFreezesTimeAsksForAnAdAndEachButtonWorks()
	{
		// SoundOn "False" keeps AudioListener.volume at 0 even after resuming.
		PlayerPrefs.SetString("SoundOn", "False");
		PlayerFire1 fire = LoadLevel(1);
		PressDrawn("pause 1");
		Assert.True(PlayerFire1.isPause);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		// The next frame shows the ad once and clears the Pause pref back to 0. The first-person
		// controller stays off while paused.
		Host.Step();
		Assert.Contains("Advertisement.Show", Host.AdCalls);
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		Assert.True(Drew("pause 2"));
		Assert.False(fire.fpcScript.enabled);
		// On the pause screen, the row at y 388.8 resumes. The row at y 295.2 reloads level 1,
		// destroying this PlayerFire1, and the row at y 489.6 goes to scene 0.
		Press(51.2f, 388.8f, 1267.2f, 79.2f);
		Assert.False(PlayerFire1.isPause);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		Host.Step();
		// The controller comes back on one step after resume, not on the press itself.
		Assert.True(fire.fpcScript.enabled);

		PressDrawn("pause 1");
		Press(51.2f, 295.2f, 1267.2f, 79.2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(fire == null);
		Host.Step();
		PressDrawn("pause 1");
		Press(51.2f, 489.6f, 1267.2f, 79.2f);
		Assert.Equal(0, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void DeathShowsMissionFailedOnceWithRetryAndMenu()
	{
		PlayerFire1 fire = LoadLevel(2);
		PlayerProperties.playerHealth = 0;
		// Within three steps of reaching 0 health, maxdie is set and the ad is shown only once
		// despite several frames. Time is frozen and the radar is hidden.
		Host.Step(3);
		Assert.True(PlayerFire1.maxdie);
		Assert.Equal(1, Host.AdCalls.Count(c => c == "Advertisement.Show"));
		Assert.True(Drew("mission-failed"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(fire.RadarObject.activeSelf);
		// On the failure screen, the row at y 388.8 retries the same level, 2, and the row at y
		// 295.2 goes to the menu. Time runs again after the reload.
		Press(51.2f, 388.8f, 1267.2f, 79.2f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(fire == null);
		Host.Step();
		Assert.Equal(1f, Time.timeScale);
		PlayerProperties.playerHealth = 0;
		Host.Step();
		Press(51.2f, 295.2f, 1267.2f, 79.2f);
		Assert.Equal(0, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void LevelOneClearsOnceARocketAndTheGunKillItsSoldiersAndRocketsHitThreeBoats()
	{
		PlayerFire1 fire = LoadLevel(1);
		PressDrawn("2");
		// A rocket and a wait of 2 s leave one soldier. Each later launch waits 1.1 s so the
		// launcher is ready again.
		Host.Wait(0.5f);
		Fire();
		Host.Wait(2);
		Assert.Single(Soldiers(fire));
		foreach (float x in new[] { 0.8f, -6f, 6f }) // the first rocket still lies on the centre line
		{
			MoveTo(x, 0);
			Host.Wait(1.1f);
			Fire();
			Host.Wait(0.6f);
		}
		// Three boat hits meet level 1's count, but Control_bool stays false while a soldier
		// lives.
		Assert.Equal(3, PlayerFire1.Level1Objectives);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Boats"));
		Assert.False(PlayerFire1.Control_bool);
		MoveTo(0, 0);
		// Gun "1" needs two centre shots on the last soldier. The level then clears, freezing time
		// and disabling the controller, and the row at y 388.8 loads level 2.
		PressDrawn("1");
		Host.Wait(1.1f);
		Fire();
		Host.Wait(0.2f);
		Fire();
		Host.Wait(1.4f);
		Assert.True(PlayerFire1.Control_bool);
		Assert.True(Drew("levelClear"));
		Assert.False(fire.fpcScript.enabled);
		Assert.Equal(0f, Time.timeScale);
		Press(51.2f, 388.8f, 1267.2f, 79.2f);
		Assert.Equal(2, Application.loadedLevel);
		NoErrors();
	}

	[Fact]
	public void ObjectiveThresholdsPerLevelAndWhereEachScreenLeads()
	{
		LoadLevel(2);
		// Level 2 clears at 5 objectives, not 4. On its clear screen the row at y 388.8 loads
		// level 3.
		PlayerFire1.Level2Objectives = 4;
		Host.Step();
		Assert.False(PlayerFire1.Control_bool);
		PlayerFire1.Level2Objectives = 5;
		Host.Step();
		Assert.True(Drew("levelClear"));
		Press(51.2f, 388.8f, 1267.2f, 79.2f);
		Assert.Equal(3, Application.loadedLevel);

		PlayerFire1 fire = LoadLevel(3);
		// With level 3's soldiers destroyed, it clears at 3 objectives, not 2. Two steps let the
		// destroys take effect, and the row at y 489.6 reloads level 3.
		foreach (GameObject soldier in Soldiers(fire)) Object.Destroy(soldier);
		PlayerFire1.Level3Objectives = 2;
		Host.Step(2);
		Assert.False(PlayerFire1.Control_bool);
		PlayerFire1.Level3Objectives = 3;
		Host.Step();
		Assert.True(PlayerFire1.Control_bool);
		Press(51.2f, 489.6f, 1267.2f, 79.2f);
		Assert.Equal(3, Application.loadedLevel);

		fire = LoadLevel(4);
		Assert.False(PlayerFire1.Control_bool);
		// Level 4 clears once its heli_enemy123 targets are gone, even with two soldiers left. The
		// row at y 295.2 leads to the menu.
		foreach (GameObject target in GameObject.FindGameObjectsWithTag("heli_enemy123")) Object.Destroy(target);
		Host.Step(2);
		Assert.True(PlayerFire1.Control_bool);
		Assert.Equal(2, Soldiers(fire).Length);
		Press(51.2f, 295.2f, 1267.2f, 79.2f);
		Assert.Equal(0, Application.loadedLevel);

		LoadLevel(1);
		// Level 1 does not clear on objectives alone while its soldiers live.
		PlayerFire1.Level1Objectives = 3;
		Host.Step();
		Assert.False(PlayerFire1.Control_bool);
	}

	[Fact]
	public void SwitchShowsTheOtherViewThenRestoresItAndMovesThePlayer()
	{
		PlayerFire1 fire = LoadLevel(1);
		third view = GameObject.Find("Switch").GetComponent<third>();
		// The other view stays on for at least 1.4 s and ends by 1.6 s. The step after it ends
		// moves the player to x 2.16.
		PressDrawn("<<Switch>>");
		Assert.True(view.cam.activeSelf);
		Assert.False(view.playercam.activeSelf);
		Host.Wait(1.4f);
		Assert.True(view.cam.activeSelf);
		Host.Wait(0.2f);
		Assert.False(view.cam.activeSelf);
		Assert.True(view.playercam.activeSelf);
		Host.Step();
		Assert.Equal(2.16f, fire.SPlayerProperties.transform.localPosition.x, 3);
		// Once the level is done, the Switch button is no longer drawn.
		PlayerFire1.Control_bool = true;
		Host.Step();
		Assert.False(Drew("<<Switch>>"));
		NoErrors();
	}
}
