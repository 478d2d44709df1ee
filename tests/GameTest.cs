using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine for each test, with the example's scenes registered; the game's own statics
/// that outlast a scene are set back to a new run's values.
/// </summary>
public abstract class GameTest
{
	protected GameTest() { Fresh(); }

	/// <summary>Starts over: a new engine, the example's scenes and a new run's statics.</summary>
	protected static void Fresh()
	{
		Host.Reset();
		Scenes.Register();
		PlayerProperties.playerHealth = 1000;
		PlayerFire.isPause = false;
		PlayerFire1.isPause = false;
		PlayerFire1.maxdie = false;
		PlayerProperties.position1 = PlayerProperties.position2 = false;
		PlayerFire1.Level1Objectives = PlayerFire1.Level2Objectives = PlayerFire1.Level3Objectives = 0;
		MIniTanksBulletCollision.isDrawBloodTexture = false;
	}

	protected static GameObject Make(string name, Vector3 position = default, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = position;
		return g;
	}

	protected static BoxCollider Box(GameObject g, float size, bool trigger = false)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
		return box;
	}

	protected static GUISkin Skin() { return new GUISkin { customStyles = Enumerable.Range(0, 14).Select(i => new GUIStyle()).ToArray() }; }
	protected static Texture2D Tex(string name) { return new Texture2D(64, 64) { name = name }; }

	/// <summary>Clicks the middle of the rect.</summary>
	protected static void Press(float x, float y, float w, float h) { Host.Click(x + w / 2, y + h / 2); }

	protected static void PressDrawn(string what)
	{
		Rect r = Drawn(what).Rect;
		Press(r.x, r.y, r.width, r.height);
	}

	/// <summary>Loads a level of the example and runs its first frame; the player's PlayerFire1.</summary>
	protected static PlayerFire1 LoadLevel(int level)
	{
		Host.Load(level);
		Host.Step();
		return Camera.main.GetComponent<PlayerFire1>();
	}

	/// <summary>A finger on the level's fire button.</summary>
	protected static void Fire() { Host.Touch(1187, 582); }

	protected static GameObject[] Soldiers(PlayerFire1 fire)
	{
		return fire.enemystrength.GetComponentsInChildren(typeof(SandbagEnemyAI)).Select(c => c.gameObject).ToArray();
	}

	/// <summary>Steps until the player first loses health, at most the given seconds.</summary>
	protected static void UntilHit(float seconds)
	{
		for (float t = 0; t < seconds && PlayerProperties.playerHealth == 1000; t += Host.FrameTime) Host.Step();
	}

	/// <summary>From the first hit: 15 bullets of 8 each, then a pause of more than 1.5 s, then more.</summary>
	protected static void BurstOfFifteenThenAPause()
	{
		Host.Wait(3.5f);
		Assert.Equal(1000f - 15 * 8, PlayerProperties.playerHealth);
		Host.Wait(1.5f);
		Assert.Equal(1000f - 15 * 8, PlayerProperties.playerHealth);
		Host.Wait(2);
		Assert.True(PlayerProperties.playerHealth < 1000f - 15 * 8);
	}

	protected static bool Drew(string what) { return Host.Drawn.Any(d => d.What == what); }

	protected static Host.DrawnItem Drawn(string what) { return Host.Drawn.Last(d => d.What == what); }

	protected static void NoErrors() { Assert.Empty(Host.Errors); }
}
