/*
 * Destroys its game object, then this component, while touching anything tagged Panel.
 */
using System;
using UnityEngine;

[Serializable]
public class CubeDestroyer : MonoBehaviour
{
	public void OnCollisionStay(Collision collision)
	{
		if (collision.gameObject.tag == "Panel") {
			Debug.Log("Destroyed cube");
			GameObject.Destroy (gameObject);
			Destroy (this);
		}
	}
}
