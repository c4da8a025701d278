/*
 * When the character controller runs into a rigidbody that is not kinematic, sets that body's
 * velocity to the controller's move direction times power.
 */
using UnityEngine;

[System.Serializable]
public class Push : MonoBehaviour
{
	public float power = 2;
	
	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
    {
		Rigidbody body = hit.collider.attachedRigidbody;
		
		if(hit.collider.attachedRigidbody == null || body.isKinematic)
		{
			return;
		}
		
		Vector3 pushDirection = new Vector3(
				hit.moveDirection.x,
				hit.moveDirection.y,
				hit.moveDirection.z);
		
		body.velocity = pushDirection * power;
	}
}
