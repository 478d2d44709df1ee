/*
 * Runs single components in tiny scenes built from three helpers. Shot makes a small gravity-free
 * rigidbody with a set velocity, and Target makes a 2-unit tagged box, solid or trigger. Effect
 * gives a template parented under an inactive root, so only the copies the code makes are active
 * in the scene. Each test lets the physics run with Host.Wait or Host.Step, then reads health,
 * objective counters, activity, destroyed objects, sounds or drawn items.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Projectiles, damage, pickups and triggers, each in a small scene run by the engine's physics.</summary>
public class ProjectileTests : GameTest
{
	static GameObject Shot(Vector3 from, Vector3 velocity)
	{
		// The 0.2-unit box gives the body a collider so it can hit targets.
		GameObject shot = Make("Shot", from);
		Box(shot, 0.2f);
		Rigidbody body = shot.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.velocity = velocity;
		return shot;
	}

	static GameObject Target(string tag, Vector3 at, bool trigger = false)
	{
		GameObject target = Make(tag, at, tag);
		Box(target, 2, trigger);
		return target;
	}

	static GameObject Effect()
	{
		GameObject root = Make("Prefabs");
		root.SetActive(false);
		GameObject effect = Make("Explosion");
		effect.transform.parent = root.transform;
		return effect;
	}

	[Fact]
	public void MiniTankBulletTakesEightFromThePlayerAndClearsTheFlagOnAnythingElse()
	{
		// Hitting a MainCamera-tagged box takes 8 (1000 → 992), sets the blood flag and destroys
		// the bullet.
		Target("MainCamera", new Vector3(0, 1, 10));
		GameObject shot = Shot(new Vector3(0, 1, 0), new Vector3(0, 0, 100));
		shot.AddComponent<MIniTanksBulletCollision>();
		Host.Wait(0.2f);
		Assert.Equal(992f, PlayerProperties.playerHealth);
		Assert.True(MIniTanksBulletCollision.isDrawBloodTexture);
		Assert.True(shot == null);
		// Hitting an untagged box clears the flag, leaves health alone and still destroys the
		// bullet.
		Target("Untagged", new Vector3(0, 1, -10));
		shot = Shot(new Vector3(0, 1, 0), new Vector3(0, 0, -100));
		shot.AddComponent<MIniTanksBulletCollision>();
		Host.Wait(0.2f);
		Assert.False(MIniTanksBulletCollision.isDrawBloodTexture);
		Assert.Equal(992f, PlayerProperties.playerHealth);
		Assert.True(shot == null);
	}

	[Fact]
	public void RocketTakesTwoHundredFromThePlayerAndExplodesOnTerrainOrUntagged()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		Target("Player", new Vector3(0, 1, 10));
		Target("Terrain", new Vector3(0, 1, -10));
		Target("Untagged", new Vector3(10, 1, 0));
		GameObject effect = Effect();
		// Three rockets fly at Player, Terrain and Untagged boxes. Only the Player hit costs
		// health, 200, leaving 800.
		RocketFire[] rockets = new[] { new Vector3(0, 0, 100), new Vector3(0, 0, -100), new Vector3(100, 0, 0) }.Select(v =>
		{
			GameObject shot = Shot(new Vector3(0, 1, 0), v);
			RocketFire rocket = shot.AddComponent<RocketFire>();
			rocket.bullet = Make("Model").transform;
			rocket.prefebExplosion = effect;
			rocket.HeliRocketFireSound = new AudioClip("rocketSound");
			return rocket;
		}).ToArray();
		Host.Wait(0.2f);
		Assert.Equal(800f, PlayerProperties.playerHealth);
		// Every impact hides its model and spawns an explosion, with a single rocketSound across
		// the three. All explosions are gone 3 s later.
		Assert.All(rockets, r => Assert.False(r.bullet.gameObject.activeSelf));
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Explosion(Clone)"));
		Assert.Single(Host.Sounds, "rocketSound");
		Host.Wait(3);
		Assert.Null(GameObject.Find("Explosion(Clone)"));
	}

	[Fact]
	public void ShellImpactsActByTheTagOfWhatTheyHit()
	{
		PlayerPrefs.SetString("SoundOn", "True");
		string[] tags = { "Boats", "Aphache", "BigBoats", "StaticEnemyRifle", "heli_enemy123", "Drum1", "Container", "Metal" };
		GameObject effect = Effect();
		GameObject drums = Make("Drums");
		// Targets stand 10 apart in x, each with its own shell starting 10 behind it. All eight
		// hit within 0.2 s.
		GameObject[] targets = tags.Select((tag, i) => Target(tag, new Vector3(10 * i, 1, 10))).ToArray();
		foreach (GameObject target in targets)
		{
			GameObject shot = Shot(target.transform.position - new Vector3(0, 0, 10), new Vector3(0, 0, 100));
			shot.AddComponent<AudioSource>();
			bullet shell = shot.AddComponent<bullet>();
			shell.ShellModel = Make("ShellModel").transform;
			shell.prefabWallExplosion = shell.prefabWallExplosion1 = shell.prefebTankExplosion = shell.bloodEffect = shell.prefabWallFire = effect;
			shell.drums1 = drums;
			shell.explosionSound = new AudioClip("boom", 2);
		}
		Host.Wait(0.2f);
		// Each level's objective counter rises once from these impacts.
		Assert.Equal(1, PlayerFire1.Level1Objectives);
		Assert.Equal(1, PlayerFire1.Level2Objectives);
		Assert.Equal(1, PlayerFire1.Level3Objectives);
		// The first five targets are destroyed. Drum1 hides the Drums object, and the Container is
		// deactivated while the Metal box stays.
		Assert.All(targets.Take(5), t => Assert.True(t == null));
		Assert.False(drums.activeSelf);
		Assert.False(targets[6].activeSelf);
		Assert.True(targets[7].activeSelf);
		// Eight impacts log 16 "boom" entries, two per shell, and every shell model is hidden.
		Assert.Equal(16, Host.Sounds.Count(s => s == "boom"));
		Assert.All(GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "ShellModel"), m => Assert.False(m.activeSelf));
		NoErrors();
	}

	[Fact]
	public void ShellsAreSilentUnlessSoundIsOn()
	{
		Target("Boats", new Vector3(0, 1, 10));
		// SoundOn is unset here, so the Boats hit counts the objective yet plays nothing.
		GameObject shot = Shot(Vector3.zero + new Vector3(0, 1, 0), new Vector3(0, 0, 100));
		bullet shell = shot.AddComponent<bullet>();
		shell.ShellModel = Make("ShellModel").transform;
		shell.prefabWallExplosion = shell.prefabWallExplosion1 = Effect();
		Host.Wait(0.2f);
		Assert.Equal(1, PlayerFire1.Level1Objectives);
		Assert.Empty(Host.Sounds);
		NoErrors();
	}

	[Fact]
	public void AParticleHitPushesTheOtherBodyByFive()
	{
		GameObject source = Make("Smoke");
		source.AddComponent<particalhit>();
		GameObject crate = Make("Crate", new Vector3(3, 0, 4));
		Rigidbody body = crate.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.mass = 2;
		// The push is a force of 5 applied over one fixed step along source → crate. With mass 2,
		// speed = 5 × fixedDeltaTime / 2, and the crate at (3, 0, 4), distance 5, gives direction
		// x = 3 / 5 = 0.6.
		source.SendMessage("OnParticleCollision", crate);
		Assert.Equal(5 * Time.fixedDeltaTime / 2, body.velocity.magnitude, 4);
		Assert.Equal(0.6f, body.velocity.normalized.x, 4);
	}

	[Fact]
	public void DamageStunsTheViewAndFlashesAnOverlayThatFades()
	{
		GameObject player = Make("Player");
		MouseLook look = player.AddComponent<MouseLook>();
		SelfDamageView view = player.AddComponent<SelfDamageView>();
		view.TextureDamage = Tex("damage");
		Host.Step();
		// Damage tips the view to 350° on x, 10° up, and draws the overlay at alpha 0.99. It fades
		// to about 0.366 after 99 more steps.
		view.Damage();
		Host.Step();
		Assert.Equal(350f, player.transform.localEulerAngles.x, 2);
		Assert.True(Drew("damage"));
		Assert.Equal(0.99f, GUI.color.a, 3);
		Host.Step(99);
		Assert.Equal(0.366f, GUI.color.a, 2);
	}

	[Fact]
	public void StandingInAHeliTriggerActivatesItsHelicopter()
	{
		GameObject player = Make("Player", new Vector3(0, 1, 0));
		player.AddComponent<CharacterController>();
		PlayerPickUp pickUp = player.AddComponent<PlayerPickUp>();
		foreach (string heli in new[] { "Heli1", "Heli2", "Heli3", "Heli4", "Heli5", "Heli6" })
		{
			GameObject h = Make(heli);
			h.SetActive(false);
			// Heli1 to Heli6 are set by reflection on the public fields of those names, all
			// starting inactive.
			typeof(PlayerPickUp).GetField(heli).SetValue(pickUp, h);
		}
		// The heli3 trigger spans z 4–6. The player starts at z 1, out of it, and the 4-unit move
		// brings it to z 5, inside.
		Target("heli3", new Vector3(0, 1, 5), true);
		Host.Step();
		Assert.False(pickUp.Heli3.activeSelf);
		player.GetComponent<CharacterController>().Move(new Vector3(0, 0, 4));
		Host.Step(2);
		Assert.True(pickUp.Heli3.activeSelf);
		Assert.False(pickUp.Heli1.activeSelf);
	}

	[Fact]
	public void WalkingIntoAHealthTriggerHealsAndLaterBoxesAreRemoved()
	{
		// A 100 × 100 ground lets FPSWalker stand and walk forward on the Vertical axis.
		Box(Make("Ground", new Vector3(0, -0.5f, 0), "Terrain"), 1).size = new Vector3(100, 1, 100);
		GameObject player = Make("Player", new Vector3(0, 1, 0));
		player.AddComponent<FPSWalker>();
		player.AddComponent<player_health>();
		GameObject first = Target("Health", new Vector3(0, 1, 4), true);
		GameObject second = Target("Health", new Vector3(0, 1, 8), true);
		PlayerProperties.playerHealth = 400;
		Host.Axis("Vertical", 1);
		Host.Wait(0.7f);
		// The first box raises 400 to 999 and remains. The second box, reached later, is
		// destroyed.
		Assert.Equal(999f, PlayerProperties.playerHealth);
		Assert.False(first == null);
		Host.Wait(1);
		Assert.True(second == null);
		Assert.False(first == null);
	}

	[Fact]
	public void ACarInTheTriggerBringsTheTruck()
	{
		// The trigger's start-up hides the truck, and a car-tagged body entering it brings the
		// truck back.
		GameObject zone = Target("Zone", new Vector3(0, 1, 5), true);
		HeliSoldierActive soldiers = zone.AddComponent<HeliSoldierActive>();
		soldiers.Truckactive = Make("Truck");
		Host.Step();
		Assert.False(soldiers.Truckactive.activeSelf);
		Shot(new Vector3(0, 1, 0), new Vector3(0, 0, 30)).tag = "car";
		Host.Wait(0.3f);
		Assert.True(soldiers.Truckactive.activeSelf);
	}

	[Fact]
	public void ATruckCollisionLatchesTruckFalse()
	{
		GameObject wall = Target("Wall", new Vector3(0, 1, 5));
		truckdistroy latch = wall.AddComponent<truckdistroy>();
		// A car collision leaves truck_false unset; a truck collision sets it.
		GameObject car = Shot(new Vector3(0, 1, 0), new Vector3(0, 0, 30));
		car.tag = "car";
		Host.Wait(0.3f);
		Assert.False(latch.truck_false);
		Object.Destroy(car);
		Shot(new Vector3(0, 1, 0), new Vector3(0, 0, 30)).tag = "truck";
		Host.Wait(0.3f);
		Assert.True(latch.truck_false);
	}

	[Fact]
	public void TheMessageShowsWithinTenUnitsOfTheCube()
	{
		// Shown only within 10 units of the cube at the origin: z 12 hides the message and z 9
		// shows it.
		GameObject player = Make("Player", new Vector3(0, 0, 12));
		messageprint message = Make("Sign").AddComponent<messageprint>();
		message.Player = player.transform;
		message.cubepoint = Make("Cube").transform;
		message.message = Tex("message");
		Host.Step();
		Assert.False(Drew("message"));
		player.transform.position = new Vector3(0, 0, 9);
		Host.Step();
		Assert.True(Drew("message"));
	}
}
