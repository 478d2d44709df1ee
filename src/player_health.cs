/*
 * Touching a "Health" trigger sets a flag. The next OnGUI call turns that flag into a heal and
 * then clears it.
 */
using System;
using UnityEngine;

[Serializable]
public class player_health : MonoBehaviour
{
	public bool health_box;

	public bool tabha;

	public virtual void Start()
	{
		health_box = false;
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Health")
		{
			print(other.gameObject.tag);
			health_box = true;
			// tabha is set only by a heal in OnGUI, which runs after this, so the first box
			// touched is not destroyed.
			if (tabha == true)
			{
				Destroy(other.gameObject);
			}
		}
	}

	public virtual void OnGUI()
	{
		if (health_box == true)
		{
			if (PlayerProperties.playerHealth < 1000)
			{
				// Adding 999 minus the current value sets health to exactly 999. For example, 300
				// + 699 = 999.
				PlayerProperties.playerHealth += 999 - PlayerProperties.playerHealth;
				tabha = true;
			}
			health_box = false;
		}
	}
}
