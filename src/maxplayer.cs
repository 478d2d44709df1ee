/*
 * Enables NavMeshJava at start. While PlayerFire1.maxdie is true, it disables the component and
 * plays "death", which ClampForever holds on its last frame.
 */
using System;
using UnityEngine;

[Serializable]
public class maxplayer : MonoBehaviour
{
	public NavMeshJava NavMeshScript;

	public virtual void Start()
	{
		NavMeshScript.enabled = true;
		animation.wrapMode = WrapMode.ClampForever;
	}

	public virtual void Update()
	{
		if (PlayerFire1.maxdie == true)
		{
			NavMeshScript.enabled = false;
			print("Deathhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhh");
			animation.Play("death");
		}
	}

	public virtual void PlayAnm()
	{
		gameObject.animation.Play("death");
	}
}
