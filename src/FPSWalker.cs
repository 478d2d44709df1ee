/*
 * Moves a CharacterController each physics step from the Horizontal and Vertical axes and the Jump
 * button. Input is read only while the previous Move reported ground below, so in the air the last
 * horizontal velocity carries on while gravity lowers the vertical part.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof (CharacterController))]
public class FPSWalker : MonoBehaviour
{
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;

	private Vector3 moveDirection = Vector3.zero;
	private bool grounded;

	public virtual void FixedUpdate()
	{
		if (grounded)
		{
			// We are grounded, so recalculate
			// move direction directly from axes
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;

			if (Input.GetButton("Jump"))
			{
				moveDirection.y = jumpSpeed;
			}
		}

		// Gravity is applied even when grounded, so the controller keeps pressing down and Move
		// keeps reporting CollidedBelow; with gravity 20 and a 0.02 s step, y drops by 0.4 each
		// step.
		moveDirection.y -= gravity * Time.deltaTime;

		// Move the controller
		CharacterController controller = GetComponent<CharacterController>();
		CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
		grounded = (((flags) & CollisionFlags.CollidedBelow) != 0);
	}
}
