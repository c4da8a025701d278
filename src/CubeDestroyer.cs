using System;
using UnityEngine;

[Serializable]
public class CubeDestroyer : MonoBehaviour
{
	public void OnCollisionStay(Collision collider)
	{
		// Runs each physics step while touching, so any contact with a Panel removes the cube.
		if (collider.gameObject.tag == "Panel") {
			Debug.Log("Destroyed cube");
			GameObject.Destroy (gameObject);
			Destroy (this);
		}
	}

	public void Main () {}
}
