/*
 * Shows the message texture while Player is within 10 units of cubepoint. Update sets the flag
 * each frame, and OnGUI draws from it.
 */
using System;
using UnityEngine;

[Serializable]
public class messageprint : MonoBehaviour
{
	private float SW;
	private float SH;

	public Texture message;

	public Transform cubepoint;

	public Transform Player;

	public bool displaymessage;

	public GUISkin guiSkin;

	public messageprint()
	{
		SW = Screen.width;
		SH = Screen.height;
	}

	public virtual void Start()
	{
		displaymessage = false;
	}

	public virtual void Update()
	{
		float playerdistance = Vector3.Distance(Player.transform.position, cubepoint.transform.position);
		if (playerdistance < 10)
		{
			displaymessage = true;
		}
		else
		{
			displaymessage = false;
		}
	}

	public virtual void OnGUI()
	{
		if (displaymessage)
		{
			// Every coordinate scales by the screen height captured at construction. A height of
			// 600 gives a 390×120 rect at (315, 90).
			GUI.DrawTexture(new Rect(SH * 0.525f, SH * 0.15f, SH * 0.65f, SH * 0.2f), message);
		}
	}
}
