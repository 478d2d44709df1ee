/*
 * Handles a rocket collision: hitting the player takes 200 health, hides the bullet, spawns an
 * explosion that is destroyed after three seconds and plays a sound if sound is on; terrain or
 * untagged hits do the same without damage or sound.
 */
using UnityEngine;

public class RocketFire : MonoBehaviour {

	public Transform bullet;
	public GameObject prefebExplosion;
	public  PlayerProperties PlayerPropertiesVar;
	public AudioClip HeliRocketFireSound;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter( Collision collision)
	{
		 if(collision.gameObject.tag == "Player")
		{
		     // Health is a static field on PlayerProperties, shared by every script that reads it.
		     PlayerProperties.playerHealth -=200;
			//---------------
			bullet.gameObject.SetActive(false);
			GameObject explosion = (GameObject)Instantiate(prefebExplosion, transform.position,transform.rotation);
			Destroy(explosion,3f);
			if(PlayerPrefs.GetString("SoundOn")=="True")
			AudioSource.PlayClipAtPoint(HeliRocketFireSound,transform.position);
		}
		else if(collision.gameObject.tag == "Terrain" || collision.gameObject.tag == "Untagged")
		{
			
			bullet.gameObject.SetActive(false);
			GameObject explosion = (GameObject)Instantiate(prefebExplosion, transform.position,transform.rotation);
			Destroy(explosion,3f);
		}
		
	}
}
