/*
 * Plays the object's audio while either movement axis is non-zero. It stops the audio when Jump is
 * held, when the axes return to zero, or when the CharacterController is off the ground.
 */
using System;
using UnityEngine;

[Serializable]
public class FootSteps : MonoBehaviour
{
	public AudioClip sound;
	
	public void Update ()
	{
		CharacterController characterController = (CharacterController) gameObject.GetComponent(typeof(CharacterController));
		if (Input.GetButton("Jump"))
			{
				gameObject.audio.Stop();
			}
			{
				if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
					{
						// Play runs only when nothing is playing, so the clip is not restarted
						// every frame.
						if (!gameObject.audio.isPlaying)
							gameObject.audio.Play();
						else
							return;
					}
				else if (Input.GetAxis("Horizontal") == 0 || Input.GetAxis("Vertical") == 0)
					if (gameObject.audio.isPlaying)
						gameObject.audio.Stop();
			}
		if (!characterController.isGrounded && gameObject.audio.isPlaying)
			gameObject.audio.Stop();
	}
}
