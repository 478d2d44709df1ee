/*
 * Pushes any rigidbody hit by this object's particles directly away from it, with a constant force
 * of 5.
 */
using System;
using UnityEngine;

[Serializable]
public class particalhit : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnParticleCollision(GameObject other)
	{
		Rigidbody body = other.rigidbody;

		if (body)
		{
			Vector3 dir = other.transform.position - transform.position;
			dir = dir.normalized;
			body.AddForce(dir * 5);
		}
	}
}
