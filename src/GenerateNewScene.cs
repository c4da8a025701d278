using System;
using UnityEngine;

[Serializable]
public class GenerateNewScene : MonoBehaviour
{
	public int scene;
	
	/// <summary>
	/// Loads the scene numbered scene when an object tagged Player enters this trigger.
	/// </summary>
	public void OnTriggerEnter ( Collider collider )
	{
		if (collider.gameObject.tag == "Player")
			{
				Application.LoadLevel(scene);
			}
	}
}
