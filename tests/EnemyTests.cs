/*
 * Checks the enemy soldiers in the example's levels using the shared GameTest helpers. LoadLevel
 * starts a level, Soldiers lists the SandbagEnemyAI objects under the player's enemystrength, and
 * Host.Wait or Host.Step move the engine forward. Results are read from, or forced through,
 * statics such as PlayerProperties.playerHealth and PlayerFire.isPause, which the base constructor
 * resets before each test. In Soldiers, index 0 is the soldier that closes in at once and index 1
 * starts far down the z axis.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	[Fact]
	public void SoldierChasesWithinActivationDistanceThenAttacksWithBullets()
	{
		PlayerFire1 fire = LoadLevel(1);
		GameObject soldier = Soldiers(fire)[0];
		Host.Wait(1);
		// One second in, the soldier is still on its way towards the player, part way along z.
		Assert.InRange(soldier.transform.position.z, 19, 21);
		UntilHit(5);
		// 992 is 1000 less one bullet of 8, so UntilHit stopped right after the first hit.
		Assert.Equal(992f, PlayerProperties.playerHealth);
		Assert.True(soldier.transform.position.z < 5);
		Assert.True(soldier.animation.IsPlaying("attack"));
		Assert.True(MIniTanksBulletCollision.isDrawBloodTexture);
		// The death clip is held with ClampForever, and the test expects this to stop the attack.
		// The half-second wait lets any hit already under way land before health is sampled.
		soldier.animation.Play("Daying_on_back");
		soldier.animation["Daying_on_back"].wrapMode = WrapMode.ClampForever;
		Host.Wait(0.5f);
		float health = PlayerProperties.playerHealth;
		Host.Wait(3);
		Assert.Equal(health, PlayerProperties.playerHealth);
		Assert.False(soldier.animation.IsPlaying("attack"));
		NoErrors();
	}

	[Fact]
	public void SoldierFiresBurstsOfFifteenWithAPauseBetween()
	{
		LoadLevel(1);
		UntilHit(5);
		// From the first hit: 15 × 8 = 120 is lost by 3.5 s, nothing more over the next 1.5 s,
		// then more within 2 s.
		BurstOfFifteenThenAPause();
	}

	[Fact]
	public void SoldierFreezesWhilePausedAndIdlesWhenThePlayerIsDead()
	{
		PlayerFire1 fire = LoadLevel(1);
		GameObject soldier = Soldiers(fire)[0];
		// One step lets the soldier's scripts start before the pause flag is raised.
		Host.Step();
		PlayerFire.isPause = true;
		Vector3 at = soldier.transform.position;
		Host.Wait(1);
		Assert.Equal(at, soldier.transform.position);
		// FreezeAll with the FreezeRotationY bit cleared: every axis is frozen except rotation
		// about Y.
		Assert.Equal(RigidbodyConstraints.FreezeAll & ~RigidbodyConstraints.FreezeRotationY, soldier.rigidbody.constraints);
		Assert.False(soldier.animation.isPlaying);
		PlayerFire.isPause = false;
		// With the pause lifted and health at 0, the soldier must idle and deal no more damage, so
		// health stays exactly 0.
		PlayerProperties.playerHealth = 0;
		Host.Step();
		Assert.True(soldier.animation.IsPlaying("idle"));
		Host.Wait(1);
		Assert.Equal(0f, PlayerProperties.playerHealth);
	}

	[Fact]
	public void PatrolOutsideActivationDistanceAiInsideOrWhileDying()
	{
		PlayerFire1 fire = LoadLevel(1);
		GameObject far = Soldiers(fire)[1];
		Host.Wait(1);
		Assert.True(far.GetComponent<PatrolBehavior>().enabled);
		Assert.False(far.GetComponent<SandbagEnemyAI>().enabled);
		// After one second the far soldier patrols near z 82 facing 0°; five seconds later it is
		// at z 88–90 facing 180°.
		Assert.InRange(far.transform.position.z, 81.5f, 82.5f);
		Assert.Equal(0f, far.transform.eulerAngles.y, 1);
		Host.Wait(5);
		Assert.InRange(far.transform.position.z, 88, 90);
		Assert.Equal(180f, far.transform.eulerAngles.y, 1);
		// A held death clip hands the far soldier to SandbagEnemyAI even out of range, and
		// stopping the clip hands it back to PatrolBehavior.
		far.animation.Play("Daying_on_back");
		far.animation["Daying_on_back"].wrapMode = WrapMode.ClampForever;
		Host.Step();
		Assert.True(far.GetComponent<SandbagEnemyAI>().enabled);
		Assert.False(far.GetComponent<PatrolBehavior>().enabled);
		far.animation.Stop();
		Host.Step();
		Assert.True(far.GetComponent<PatrolBehavior>().enabled);
		// The main camera carries the player, and z 40 brings the far soldier within activation
		// distance.
		Camera.main.transform.position = new Vector3(0, 1, 40);
		Host.Step();
		Assert.True(far.GetComponent<SandbagEnemyAI>().enabled);
		Assert.False(far.GetComponent<PatrolBehavior>().enabled);
	}

	[Fact]
	public void PlayerPropertiesStartResetLoadAndLevelPositions()
	{
		PlayerFire1 fire = LoadLevel(2);
		PlayerProperties properties = fire.SPlayerProperties;
		Assert.Equal(30, properties.playerAmmos);
		properties.playerAmmos = 3;
		PlayerProperties.playerHealth = 10;
		properties.resetPlayerProperties();
		Assert.Equal(30, properties.playerAmmos);
		Assert.Equal(1000f, PlayerProperties.playerHealth);
		// position1 moves the player to x −1.85 on the next step and is cleared there, so it acts
		// only once.
		PlayerProperties.position1 = true;
		Host.Step();
		Assert.Equal(-1.85f, properties.transform.localPosition.x, 3);
		Assert.False(PlayerProperties.position1);
		PlayerProperties.position2 = true;
		Host.Step();
		Assert.Equal(0f, properties.transform.localPosition.x, 3);
		PlayerPrefs.SetInt("SelectedGun", 1);
		properties.loadPlayerProperties();
		Assert.Equal(1, fire.SelWeapon);
		Assert.True(properties.GunTT.activeSelf);
		Assert.False(properties.GunMachine.activeSelf);
		PlayerPrefs.SetInt("SelectedGun", 2);
		properties.loadPlayerProperties();
		Assert.Equal(2, fire.SelWeapon);
		Assert.True(properties.GunMachine.activeSelf);
		Assert.False(properties.GunTT.activeSelf);
	}
}
