/*
 * Turns this object about the world up axis from the rotate joystick's x input and pitches
 * cameraPivot from its y input. These are scaled by rotationSpeed, which defaults to 50 and 25
 * degrees per second at full deflection.
 */
using System;
using UnityEngine;

[Serializable]
public class HorizontalMovementScript : MonoBehaviour
{
	public Joystick moveJoystick;
	public Joystick rotateJoystick;
	public Vector2 rotationSpeed;
	private Transform thisTransform;
	public Transform cameraPivot;
	public HorizontalMovementScript ()
	{
		rotationSpeed = new Vector2 (50f, 25f);
	}

	public virtual void Start ()
	{
		thisTransform = transform;
	}

	public virtual void Update ()
	{
		Vector2 turn = rotateJoystick.position;
		turn.x *= rotationSpeed.x;
		turn.y *= rotationSpeed.y;
		turn *= Time.deltaTime;
		thisTransform.Rotate (0f, turn.x, 0f, Space.World);
		cameraPivot.Rotate (- turn.y, 0f, 0f);
	}
}
