/*
 * Turns an enemy toward the player and fires bursts of bullets while the player is within
 * attackDist, still has health and the game is not paused. Update does the aiming and, outside the
 * cooldown, calls BulletFire each frame. BulletFire spaces shots by fireRate, and after every
 * fifteenth shot it sets stopFiringTime to pause firing.
 */
using System;
using UnityEngine;

[Serializable]
public class MiniTankAI : MonoBehaviour
{
	public Transform bullet;

	public Transform bulletPosition;

	public AudioClip enemyAudio;

	private float nextFire;

	private float fireRate;

	private float bulletSpeed;

	public float attackDist;

	public Transform playerForDist;

	private int stopFiringTime;

	private int countBullets;

	private bool isMachineFire;

	public PlayerRotation SPlayerRotation;

	public MiniTankAI()
	{
		fireRate = 0.2f;
		bulletSpeed = 70f;
	}

	public virtual void Update()
	{
		if (SPlayerRotation.isPause || Vector3.Distance(playerForDist.position, transform.position) >= attackDist || PlayerProperties.playerHealth <= 0)
		{
			return;
		}
		Vector3 playerPosition = GameObject.Find("Player").transform.position;
		// Slerp with factor 2*deltaTime eases the turn over several frames; x is then forced to
		// 270 and z to 0 so only the yaw follows the target.
		Vector3 eulerAngles = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(transform.position - playerPosition), 2f * Time.deltaTime).eulerAngles;
		eulerAngles.x = 270f;
		eulerAngles.z = 0;
		transform.rotation = Quaternion.Euler(eulerAngles);
		if (!(Time.time <= stopFiringTime))
		{
			Invoke("BulletFire", 0);
		}
	}

	public virtual void BulletFire()
	{
		if (!(Time.time <= nextFire))
		{
			isMachineFire = true;
			Transform newBullet = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
			// Bullets travel along the tank's local Y axis at bulletSpeed + 100, which is 170
			// units per second by default.
			newBullet.rigidbody.velocity = transform.TransformDirection(new Vector3(0, bulletSpeed + 100f, 0));
			Physics.IgnoreCollision(newBullet.collider, collider, true);
			Destroy(newBullet.gameObject, 2.5f);
			nextFire = Time.time + fireRate;
			countBullets++;
			if (countBullets > 14)
			{
				countBullets = 0;
				// The int cast truncates, so a burst ending at Time.time 10.7 resumes firing after
				// 13, a pause of 2.3 seconds rather than 3.
				stopFiringTime = (int)(3 + Time.time);
				isMachineFire = false;
			}
		}
	}
}
