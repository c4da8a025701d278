using System;
using UnityEngine;


[Serializable]
[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour
{
	// Set each frame by FPSInputController: the move direction in world space, and Jump held.
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump = false;

	public float speed = 6;
	public float jumpSpeed = 8;
	public float gravity = 20;

	Vector3 velocity;
	CharacterController controller;


	public void Awake ()
		{
			controller = (CharacterController) GetComponent(typeof(CharacterController));
		}


	public void Update ()
	{
		float verticalSpeed = velocity.y;
		// SpeedCube sets speedModifier to 2 while boosted, 1 otherwise.
		velocity = inputMoveDirection * speed * SpeedCube.speedModifier;
		if (controller.isGrounded)
			verticalSpeed = inputJump ? jumpSpeed : 0;
		else
			verticalSpeed -= gravity * Time.deltaTime;
		velocity.y = verticalSpeed;
		controller.Move(velocity * Time.deltaTime);
	}
}
