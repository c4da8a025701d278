/*
 * Reloads the scene whose index is in thisScene when a trigger touches an object tagged SpikeCube.
 */
using UnityEngine;

[System.Serializable]
public class KillPlayer : MonoBehaviour
{
	public int thisScene;
	
	public virtual void OnTriggerEnter(Collider collider)
    {
		if (collider.gameObject.tag == "SpikeCube")
		{
			Application.LoadLevel(thisScene);
		}
    }
}
