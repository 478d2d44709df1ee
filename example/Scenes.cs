using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code with the real scripts and their fields wired as the editor
/// would: 0 is the main menu, 1 to 4 the levels.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.AddScene(0, Menu);
		for (int level = 1; level <= 4; level++)
		{
			// The for variable is shared by all iterations, so capturing it would give every scene
			// the final value 5; n is fresh each time.
			int n = level;
			Host.AddScene(n, () => Level(n));
		}
	}

	public static void Menu()
	{
		GameObject camera = Make("Main Camera", Vector3.zero, null, "MainCamera");
		camera.AddComponent<Camera>();
		// PlayButton plays its clicks through this AudioSource, so it must sit on the same object.
		camera.AddComponent<AudioSource>();
		PlayButton menu = camera.AddComponent<PlayButton>();
		menu.mySkin = Skin();
		menu.BG = Tex("BG");
		menu.Bars = Tex("Bars");
		menu.blackBars = Tex("blackBars");
		menu.blackBars1 = Tex("blackBars1");
		menu.buttonClick = new AudioClip("buttonClick");
	}

	/// <summary>
	/// The player stands at the origin facing +z; the enemies, the objective targets and the camp
	/// banners lie ahead of the view, and a second soldier patrols out of range behind them.
	/// </summary>
	public static void Level(int level)
	{
		// Templates that the scripts clone: under an inactive root they take no part until copied.
		GameObject prefabs = Make("Prefabs", Vector3.zero, null);
		prefabs.SetActive(false);
		// The one template used for every explosion, fire and blood effect below.
		GameObject effect = Make("Effect", Vector3.zero, prefabs);
		GameObject enemyBullet = Make("EnemyBullet", Vector3.zero, prefabs);
		Box(enemyBullet, 0.2f);
		// No gravity, so a fired bullet keeps a straight line on its velocity.
		enemyBullet.AddComponent<Rigidbody>().useGravity = false;
		enemyBullet.AddComponent<MIniTanksBulletCollision>();

		// A 1-unit box centred at y -0.5 puts the ground's top face at y 0, level with the
		// player's feet.
		Box(Make("Terrain", new Vector3(0, -0.5f, 0), null, "Terrain"), 1).size = new Vector3(400, 1, 400);

		GameObject camera = Make("Main Camera", new Vector3(0, 1, 0), null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		// FPSWalker requires a CharacterController, so adding it also adds the one read below.
		FPSWalker walker = camera.AddComponent<FPSWalker>();
		PlayerFire1 fire = camera.AddComponent<PlayerFire1>();
		// A child of the camera, so it moves and turns with it.
		GameObject player = Make("Player", Vector3.zero, camera, "Player");
		PlayerProperties properties = player.AddComponent<PlayerProperties>();
		properties.SPlayerRotation = fire;
		properties.GunTT = Gun("GunTT", player, "TTFire", 0.3f, "TTReload");
		properties.GunTT.SetActive(false);
		properties.GunMachine = Gun("GunMachine", player, "Fire", 0.1f, "Reload");
		properties.RL = Make("RL", Vector3.zero, player);
		properties.RL.SetActive(false);

		GameObject rocket = Make("Rocket", new Vector3(0, 1, 1.5f), properties.RL);
		// Default raycasts skip this layer, so they pass through the rocket.
		rocket.layer = LayerMask.NameToLayer("Ignore Raycast");
		Box(rocket, 0.3f);
		Rigidbody rocketBody = rocket.AddComponent<Rigidbody>();
		rocketBody.useGravity = false;
		// Kinematic, so physics does not move it.
		rocketBody.isKinematic = true;
		rocket.AddComponent<AudioSource>();
		bullet shell = rocket.AddComponent<bullet>();
		shell.ShellModel = Make("Shell", new Vector3(0, 1, 1.5f), rocket).transform;
		shell.prefebTankExplosion = shell.prefabTankFire = shell.prefabWallFire = effect;
		shell.prefabWallExplosion = shell.prefabWallExplosion1 = shell.bloodEffect = effect;
		shell.explosionSound = new AudioClip("explosionSound", 2);

		fire.SPlayerProperties = properties;
		fire.fpcScript = walker;
		fire.character = camera.GetComponent<CharacterController>();
		fire.Player = player.transform;
		fire.rlRocket = fire.rocket = rocket;
		fire.prefebRLPartical = Make("RLParticle", Vector3.zero, properties.RL);
		fire.counterRL = 20;
		fire.bloodEffect = fire.metalEffect = fire.concreteEffect = fire.dirtEffect = effect;
		fire.enemyRegdollPrefab = fire.carExplosion = fire.HeliExplosion = effect;
		fire.guiSkin = Skin();
		fire.snipper = Tex("snipper");
		fire.levelClear = Tex("levelClear");
		fire.bloodTex = Tex("bloodTex");
		fire.enterinenemycamp = Tex("enterinenemycamp");
		fire.secondcamp = Tex("secondcamp");
		fire.thirdcamp = Tex("thirdcamp");
		fire.fourcamp = Tex("fourcamp");
		fire.eneteringcube = Make("Camp1", new Vector3(0, 0, 20), null).transform;
		fire.secondcube = Make("Camp2", new Vector3(0, 0, 60), null).transform;
		fire.thirdcube = Make("Camp3", new Vector3(0, 0, 100), null).transform;
		fire.fourcube = Make("Camp4", new Vector3(0, 0, 140), null).transform;
		// Each name must match a public field of PlayerFire1 exactly; GetField returns null for a
		// missing one and SetValue then throws NullReferenceException.
		foreach (string clip in new[] { "ReloadSound", "FireSound", "TTFireSound", "EmptyBurstSound", "metalSound", "concreteSound", "dirtSound", "enemyDie1", "enemyDie2", "buttonClick", "Bomb" })
			typeof(PlayerFire1).GetField(clip).SetValue(fire, new AudioClip(clip));
		fire.JoystickBG = Make("JoystickBG", Vector3.zero, null);
		fire.JoystickGameObj = Make("Joystick", Vector3.zero, null);
		fire.touchPad = Make("TouchPad", Vector3.zero, null);

		fire.RadarObject = Make("Radar", Vector3.zero, camera);
		fire.radar = fire.RadarObject.AddComponent<RadarSystem>();
		fire.radar.background = Tex("radarBackground");
		fire.radar.blip = Tex("radarBlip");

		fire.SwitchObject = Make("Switch", Vector3.zero, null);
		third view = fire.SwitchObject.AddComponent<third>();
		view.cam = Make("ThirdPersonCamera", new Vector3(0, 6, -8), null);
		view.playercam = camera;
		view.Player = Make("PlayerModel", Vector3.zero, null);
		view.ship = Make("Ship", new Vector3(0, 0, 5), null);

		fire.enemystrength = Make("enemystrength", Vector3.zero, null);
		Soldier(fire.enemystrength, new Vector3(0, 0, 25), player.transform, enemyBullet.transform);
		Soldier(fire.enemystrength, new Vector3(0, 0, 80), player.transform, enemyBullet.transform);
		// Slot 0 is empty so the level number indexes the array directly; valid levels are 1 to 4.
		string[] targets = { null, "Boats", "Aphache", "BigBoats", "heli_enemy123" };
		int count = level == 2 ? 5 : 3;
		// x = 6i - 3(count-1) centres the row on x 0: three targets stand at -6, 0 and 6, five at
		// -12 to 12. Only level 4's targets go under enemystrength.
		for (int i = 0; i < count; i++)
			Box(Make(targets[level] + (i + 1), new Vector3(6 * i - 3 * (count - 1), 1, 50), level == 4 ? fire.enemystrength : null, targets[level]), 2);

		Box(Make("HealthBox", new Vector3(-4, 1, 12), null, "Health"), 1);
		Make("AdShow", Vector3.zero, null).AddComponent<AdShow>();
	}

	static void Soldier(GameObject root, Vector3 position, Transform player, Transform enemyBullet)
	{
		GameObject soldier = Make("Soldier", position, root, "StaticEnemyRifle");
		// Turned 180 degrees, so it faces -z, toward the player at the origin.
		soldier.transform.rotation = Quaternion.Euler(0, 180, 0);
		soldier.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
		soldier.AddComponent<Rigidbody>().useGravity = false;
		soldier.AddComponent<Animation>();
		soldier.AddComponent<AudioSource>();
		SandbagEnemyAI ai = soldier.AddComponent<SandbagEnemyAI>();
		ai.walkAnim = new AnimationClip("walk");
		ai.runAnim = new AnimationClip("run");
		ai.idleAnim = new AnimationClip("idle");
		ai.attackAnim = new AnimationClip("attack");
		ai.model = ai.enemyForDist = soldier.transform;
		ai.playerForDist = player;
		ai.damageGO = Make("Damage", position, soldier);
		ai.bullet = enemyBullet;
		// The offset is in world space; with the soldier facing -z, -0.6 on z puts the muzzle in
		// front of it.
		ai.bulletPosition = Make("Muzzle", position + new Vector3(0, 1.5f, -0.6f), soldier).transform;
		ai.zombieAttack1 = new AudioClip("zombieAttack1");
		ai.zombieAttack2 = new AudioClip("zombieAttack2");
		PatrolBehavior patrol = soldier.AddComponent<PatrolBehavior>();
		// Waypoints stay at the root so they do not move with the soldier they guide; the second
		// lies 10 units further along +z.
		patrol.waypoints = new[] { position, position + new Vector3(0, 0, 10) }.Select(p => Make("Waypoint", p, null).transform).ToArray();
		EnemyScriptActiveDeactive switcher = soldier.AddComponent<EnemyScriptActiveDeactive>();
		switcher.patrolScript = patrol;
		switcher.AIscript = ai;
		switcher.player = player;
		switcher.enemy = soldier.transform;
	}

	static GameObject Gun(string name, GameObject player, string fireClip, float fireLength, string reloadClip)
	{
		GameObject gun = Make(name, Vector3.zero, player);
		Animation animation = gun.AddComponent<Animation>();
		// Clips are added under their own names, which is how the scripts play them.
		animation.AddClip(new AnimationClip(fireClip, fireLength), fireClip);
		animation.AddClip(new AnimationClip(reloadClip, 1), reloadClip);
		return gun;
	}

	static GameObject Make(string name, Vector3 position, GameObject parent, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = position;
		// Position is set before parenting, and assigning a parent keeps the world position, so
		// every position passed in is in world space.
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static BoxCollider Box(GameObject g, float size)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		return box;
	}

	static Texture Tex(string name) { return new Texture2D(64, 64) { name = name }; }

	static GUISkin Skin()
	{
		// Fourteen styles, indices 0 to 13, the highest index PlayButton reads.
		return new GUISkin { customStyles = Enumerable.Range(0, 14).Select(i => new GUIStyle { name = "style" + i }).ToArray() };
	}
}
