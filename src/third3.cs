/*
 * Toggles between playercam and the cam, Player and ship group with a GUI button gated on
 * PlayerFire1.Control_bool. Each press shows the group for 1.5 seconds. The first press ends in
 * delay and sets PlayerProperties.position1. From then on, point is 2, and each press ends in
 * delay1 and sets position2.
 */
using System;
using UnityEngine;

[Serializable]
public class third3 : MonoBehaviour
{
	public GameObject cam;

	public GameObject playercam;

	public GameObject Player;

	public GameObject ship;

	public int point;

	public third3()
	{
		point = 1;
	}

	public virtual void Start()
	{
		cam.SetActive(false);
		Player.SetActive(false);
		playercam.SetActive(true);
		ship.SetActive(false);
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		if (point == 1 && !PlayerFire1.Control_bool)
		{
			// At 1024×768, the button is at (870.4, 322.56) and is 102.4×76.8.
			if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.42f, Screen.width * 0.1f, Screen.height * 0.1f), "<<Switch>>"))
			{
				cam.SetActive(true);
				Player.SetActive(true);
				playercam.SetActive(false);
				ship.SetActive(true);
				Invoke("delay", 1.5f);
				// Setting point to 2 here means the first branch never runs again.
				point = 2;
			}
		}
		if (point == 2 && !PlayerFire1.Control_bool)
		{
			if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.42f, Screen.width * 0.1f, Screen.height * 0.1f), "<<Switch>>"))
			{
				cam.SetActive(true);
				Player.SetActive(true);
				playercam.SetActive(false);
				ship.SetActive(true);
				// There is no guard against pressing again before the pending call runs.
				Invoke("delay1", 1.5f);
			}
		}
	}

	public virtual void delay()
	{
		cam.SetActive(false);
		Player.SetActive(false);
		playercam.SetActive(true);
		ship.SetActive(false);
		// Restores the Start arrangement before raising position1.
		PlayerProperties.position1 = true;
	}

	public virtual void delay1()
	{
		cam.SetActive(false);
		Player.SetActive(false);
		playercam.SetActive(true);
		ship.SetActive(false);
		PlayerProperties.position2 = true;
	}
}
