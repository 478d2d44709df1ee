using System;
using UnityEngine;

/// <summary>
/// Values are explicit because serialized fields store the number, so renumbering changes saved
/// settings.
/// </summary>
[Serializable]
public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }

[Serializable]
public enum ConstraintAxis
{
    X = 0,
    Y = 1,
    Z = 2,
}

/// <summary>
/// Turns its transform from the "Mouse X" and "Mouse Y" axes; the pitch is kept between minimumY
/// and maximumY.
/// </summary>
[Serializable]
public class MouseLook : MonoBehaviour
{
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	public float minimumY = -60f;
	public float maximumY = 60f;

	private float rotationY;

	public virtual void Update()
	{
		float rotationX = transform.localEulerAngles.y;
		if (axes != RotationAxes.MouseY)
		{
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
		}
		if (axes != RotationAxes.MouseX)
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
		}
		rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
		transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
	}

	/// <summary>
	/// Knocks the pitch up by the given degrees, as SelfDamageView does when the player is hit.
	/// </summary>
	public virtual void Stun(float degrees)
	{
		rotationY += degrees;
	}
}
