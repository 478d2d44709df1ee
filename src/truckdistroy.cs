/*
 * Sets truck_false to true when this object collides with one tagged "truck"; nothing shown here
 * clears it.
 */
using System;
using UnityEngine;

[Serializable]
public class truckdistroy : MonoBehaviour
{
	public GameObject Truck1;

	public bool truck_false;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		Debug.Log("abc");
		if (other.gameObject.tag == "truck")
		{
			truck_false = true;
		}
	}
}
