/*
 * Feeds keyboard or stick input to the CharacterMotor on the same object. Awake caches the motor,
 * and Update sets its jump flag and its move direction, rotated into the object's facing.
 */
using System;
using UnityEngine;


[Serializable]
[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
	CharacterMotor motor;


	public void Awake ()
		{
			motor = (CharacterMotor) GetComponent(typeof(CharacterMotor));
		}


	public void Update ()
	{
		Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			if (directionVector != Vector3.zero) {
				float directionLength = directionVector.magnitude;
				// The input is normalised and the clamped length squared, so a tilt of 0.5 gives
				// speed 0.25 and a diagonal of 1.41 gives 1.
				directionVector = (directionVector / directionLength);
				directionLength = Mathf.Min(1, directionLength);
				directionLength *= directionLength;
				directionVector *= directionLength;
			}
			motor.inputMoveDirection = transform.rotation * directionVector;
			motor.inputJump = Input.GetButton("Jump");
	}
}
