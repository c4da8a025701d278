using System;
using UnityEngine;

[Serializable]
public class FloorController : MonoBehaviour
{
	public float scrollSpeed = 0.1f;
	public int thisScene;
	
	public void FixedUpdate ()
	{
		SwapUVs();
		UnityEngine.Vector3 position = transform.position;
		float y;
		// Fixed rise per physics step, not scaled by time: 50 steps a second gives 0.25 units.
		position.y = y = transform.position.y + 0.005f;
		UnityEngine.Vector3 vector2;
		transform.position = vector2 = position;
	}


	public void OnTriggerEnter ( Collider Collision )
	{
		if (Collision.gameObject.tag == "Player")
			{
				// Reloads this scene, sending the player back to its start.
				Application.LoadLevel(thisScene);
			}
	}


	public void SwapUVs ()
		{
			Mesh m = ((MeshFilter) transform.GetComponent(typeof(MeshFilter))).mesh;
			UnityEngine.Vector2[] UV = m.uv;
			 
			for(int i = 0; i < UV.Length; i++)
				{
					ref UnityEngine.Vector2 tmp = ref UV[i];
					// Shifts along U only; at 0.1 speed and a 0.02 step that is 0.002 per step.
					tmp = UV[i] + new UnityEngine.Vector2(scrollSpeed * Time.deltaTime, 0);
				}
				
			m.uv = UV;
		}


	public void Main () {}
}
