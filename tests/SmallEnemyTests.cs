/*
 * Builds one small scene per test for enemy scripts and checks what they do to the player, to
 * their animations and to what they spawn. Tank and Follower assemble shared setups, and Template
 * hangs an object under an inactive root so it can be copied without running itself. Each test
 * advances time with Host.Wait or Host.Step, then asserts on static game state such as
 * PlayerProperties.playerHealth, which the tests expect at 1000 before any hit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The enemy scripts that the example's levels do not hold, each in a small scene.</summary>
public class SmallEnemyTests : GameTest
{
	/// <summary>
	/// Each call makes its own inactive root, so the returned object is inactive in the hierarchy
	/// and its scripts stay idle while the tank or the spawner clones it.
	/// </summary>
	static GameObject Template(string name)
	{
		GameObject root = Make("Prefabs");
		root.SetActive(false);
		GameObject template = Make(name);
		template.transform.parent = root.transform;
		return template;
	}

	/// <summary>
	/// The player sits at z 0 and the tank at z 20, both at y 1, so the gap is 19 units; attackDist
	/// 50 keeps the player in range until the hold-fire test lowers it to exactly 19 and expects no
	/// damage.
	/// </summary>
	static MiniTankAI Tank()
	{
		GameObject player = Make("Player", new Vector3(0, 1, 0), "MainCamera");
		player.AddComponent<CharacterController>();
		GameObject shot = Template("Shot");
		Box(shot, 0.2f);
		shot.AddComponent<Rigidbody>().useGravity = false;
		shot.AddComponent<MIniTanksBulletCollision>();
		GameObject tank = Make("Tank", new Vector3(0, 1, 20));
		Box(tank, 2);
		MiniTankAI ai = tank.AddComponent<MiniTankAI>();
		ai.attackDist = 50;
		ai.playerForDist = player.transform;
		ai.bullet = shot.transform;
		// The tank fires along its local y, which its turn points at the player.
		ai.bulletPosition = Make("Muzzle").transform;
		ai.bulletPosition.parent = tank.transform;
		ai.bulletPosition.localPosition = new Vector3(0, 1.5f, 0);
		// The PlayerRotation is disabled so it does not run its own update; the hold-fire test
		// only sets its isPause flag to stop the tank.
		ai.SPlayerRotation = Make("Rotation", new Vector3(0, 0, -100)).AddComponent<PlayerRotation>();
		ai.SPlayerRotation.enabled = false;
		return ai;
	}

	[Fact]
	public void MiniTankTurnsAndItsBulletTakesEightFromThePlayer()
	{
		MiniTankAI tank = Tank();
		UntilHit(1);
		// 992 is 1000 less the eight that one bullet takes.
		Assert.Equal(992f, PlayerProperties.playerHealth);
		Assert.True(MIniTanksBulletCollision.isDrawBloodTexture);
		// An x of 270, that is -90, turns local y from up to -z, which from z 20 points straight
		// at the player at z 0.
		Assert.Equal(270f, tank.transform.eulerAngles.x, 1);
		NoErrors();
	}

	[Fact]
	public void MiniTankFiresBurstsOfFifteenThenPauses()
	{
		Tank();
		UntilHit(1);
		BurstOfFifteenThenAPause();
	}

	[Fact]
	public void MiniTankHoldsFireWhenPausedOutOfRangeOrThePlayerIsDead()
	{
		MiniTankAI tank = Tank();
		// Each of the three conditions gets a second on its own and each is undone before the
		// next, so only one reason to hold fire is present at a time.
		tank.SPlayerRotation.isPause = true;
		Host.Wait(1);
		Assert.Equal(1000f, PlayerProperties.playerHealth);
		tank.SPlayerRotation.isPause = false;
		tank.attackDist = 19;
		Host.Wait(1);
		Assert.Equal(1000f, PlayerProperties.playerHealth);
		// At -1 the player counts as dead; the health staying -1 shows no bullet lands.
		PlayerProperties.playerHealth = -1;
		tank.attackDist = 50;
		Host.Wait(1);
		Assert.Equal(-1f, PlayerProperties.playerHealth);
	}

	[Fact]
	public void JeetfireRunsInHitsThePlayerOnceAndFiresARocketEveryTenSeconds()
	{
		// SoundOn is set so the footstep clip is played and shows up in Host.Sounds.
		PlayerPrefs.SetString("SoundOn", "True");
		Make("Capsule", Vector3.zero, "Capsule");
		GameObject body = Make("PlayerBody", new Vector3(0, 1, 0), "Player");
		Box(body, 2);
		GameObject gun = Make("Marine_Troop_RocketGun", new Vector3(50, 0, 50));
		// The rocket found later as "Rocket(Clone)" is a copy of this child of the gun object.
		Make("Rocket", new Vector3(50, 0, 50)).transform.parent = gun.transform;
		GameObject marine = Make("Marine", new Vector3(0, 0, 20));
		marine.AddComponent<Rigidbody>().useGravity = false;
		marine.AddComponent<Animation>();
		marine.AddComponent<AudioSource>();
		jeetfire ai = marine.AddComponent<jeetfire>();
		ai.model = marine.transform;
		ai.player = body.transform;
		ai.moveAnim = new AnimationClip("run");
		ai.attackAnim = new AnimationClip("fire");
		ai.dieAnim = new AnimationClip("MRG_Daying_squat");
		ai.IdleAnim = new AnimationClip("idle");
		ai.zombieFootStep = new AudioClip("footstep");
		ai.rocketPostion = Make("RocketPosition", new Vector3(0, 1.5f, 3));
		Host.Wait(1);
		// Starting at z 20, the marine has covered seven to ten units toward the player in the
		// first second.
		Assert.InRange(marine.transform.position.z, 10, 13);
		Assert.True(marine.animation.IsPlaying("run"));
		Assert.Contains("footstep", Host.Sounds);
		Host.Wait(1.2f);
		Assert.True(ai.shouldNotRun);
		// 800 is 1000 less a single 200 hit, and the check after ten more seconds shows no second
		// hit.
		Assert.Equal(800f, PlayerProperties.playerHealth);
		GameObject rocket = GameObject.Find("Rocket(Clone)");
		// The rocket flies toward -z, from the marine toward the player.
		Assert.True(rocket.rigidbody.velocity.z < 0);
		Host.Wait(5.1f);
		// The first rocket is gone within about five seconds, and a new one appears by the next
		// check.
		Assert.True(rocket == null);
		Host.Wait(5);
		Assert.NotNull(GameObject.Find("Rocket(Clone)"));
		Assert.Equal(800f, PlayerProperties.playerHealth);
		NoErrors();
	}

	/// <summary>
	/// The walker has no gravity and starts at the origin, so its motion comes only from the
	/// NavMeshAgent.
	/// </summary>
	static NavMeshJava Follower(GameObject target)
	{
		GameObject walker = Make("Walker");
		walker.AddComponent<NavMeshAgent>();
		walker.AddComponent<Rigidbody>().useGravity = false;
		walker.AddComponent<Animation>();
		NavMeshJava follow = walker.AddComponent<NavMeshJava>();
		follow.target = target.transform;
		return follow;
	}

	[Fact]
	public void NavMeshJavaRunsFrozenBeyondFiveAndIdlesWithin()
	{
		NavMeshJava follow = Follower(Make("Target", new Vector3(0, 0, 20)));
		Host.Wait(1);
		Assert.True(follow.animation.IsPlaying("run"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, follow.rigidbody.constraints);
		// About three and a half units covered in the first second, with the body frozen while it
		// runs.
		Assert.InRange(follow.transform.position.z, 3, 4);
		Host.Wait(4);
		// After four more seconds it is within five units of the target, so it idles and its
		// constraints are released.
		Assert.True(follow.animation.IsPlaying("idle"));
		Assert.False(follow.animation.IsPlaying("run"));
		Assert.Equal(RigidbodyConstraints.None, follow.rigidbody.constraints);
	}

	[Fact]
	public void MaxplayerPlaysDeathAndStopsItsFollowerOncePlayerFire1Dies()
	{
		NavMeshJava follow = Follower(Make("Target", new Vector3(0, 0, 20)));
		maxplayer max = follow.gameObject.AddComponent<maxplayer>();
		max.NavMeshScript = follow;
		Host.Step();
		Assert.True(follow.enabled);
		// PlayerFire1.maxdie is static, and one frame after it is set the follower is disabled.
		PlayerFire1.maxdie = true;
		Host.Step();
		Assert.False(follow.enabled);
		Host.Wait(3);
		Assert.True(follow.animation.IsPlaying("death"));
	}

	[Fact]
	public void NevMeshChasesByDistanceBandAndOffersReplayOrMenuWhenItsTargetIsGone()
	{
		// Level 3 is loaded first so that the replay button can be shown to reload that same
		// level.
		Host.Load(3);
		GameObject target = Make("Prey", new Vector3(0, 0, 60));
		GameObject animal = Make("Animal");
		NavMeshAgent agent = animal.AddComponent<NavMeshAgent>();
		animal.AddComponent<Animation>();
		NevMesh chase = animal.AddComponent<NevMesh>();
		chase.target = target.transform;
		chase.level = Tex("level");
		chase.replay = Tex("replay");
		chase.menu = Tex("menu");
		Host.Step(2);
		Assert.True(animal.animation.IsPlaying("walk"));
		// With the target 60 away the animal walks at speed 5; at 20 away it switches to running.
		Assert.Equal(5f, agent.speed);
		target.transform.position = new Vector3(0, 0, 20);
		Host.Step();
		Assert.True(animal.animation.IsPlaying("run"));
		Host.Wait(4);
		Assert.True(animal.animation.IsPlaying("idle"));
		Vector3 stopped = animal.transform.position;
		Host.Wait(1);
		Assert.Equal(stopped, animal.transform.position);
		// Destroying the target brings up the level texture with its buttons and pauses all audio.
		Object.Destroy(target);
		Host.Step(2);
		Assert.True(Drew("level"));
		Assert.True(AudioListener.pause);
		PressDrawn("replay");
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(AudioListener.pause);
		// Reloading the level removes the animal, and the audio pause is lifted.
		Assert.True(animal == null);
	}

	[Fact]
	public void NevMeshMenuButtonLoadsLevelZero()
	{
		Host.Load(3);
		// No target is ever set here, so the menu button appears within two steps.
		NevMesh chase = Make("Animal").AddComponent<NevMesh>();
		chase.gameObject.AddComponent<NavMeshAgent>();
		chase.gameObject.AddComponent<Animation>();
		chase.menu = Tex("menu");
		Host.Step(2);
		PressDrawn("menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SpawnerPlacesOneEnemyAtEachPointAndReplacesAKilledOneUpToFive()
	{
		EnemySpawner spawner = Make("Spawner").AddComponent<EnemySpawner>();
		for (int i = 1; i <= 5; i++)
		{
			// Spawn point Ci sits at x 10i, and each enemyi field is set by reflection to the
			// template Ei.
			Make("C" + i, new Vector3(10 * i, 0, 0));
			typeof(EnemySpawner).GetField("enemy" + i).SetValue(spawner, Template("E" + i));
		}
		Host.Step();
		for (int i = 1; i <= 5; i++)
			Assert.Equal(10f * i, GameObject.Find("E" + i + "(Clone)").transform.position.x);
		// The first placement counts 1, as instantiateCounter2 shows; four replacements of E1
		// bring its counter to 5, so after the fifth kill no E1 copy remains.
		for (int kill = 1; kill <= 5; kill++)
		{
			Object.Destroy(GameObject.Find("E1(Clone)"));
			Host.Step(2);
		}
		Assert.Equal(5, spawner.instantiateCounter1);
		Assert.Null(GameObject.Find("E1(Clone)"));
		Assert.NotNull(GameObject.Find("E2(Clone)"));
		Assert.Equal(1, spawner.instantiateCounter2);
	}
}
