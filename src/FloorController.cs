/*
 * Each physics step scrolls this object's mesh UVs and raises it 0.005 units. A Player entering
 * its trigger loads the scene numbered thisScene.
 */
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
		Vector3 position = transform.position;
		position.y = transform.position.y + 0.005f;
		transform.position = position;
	}


	public void OnTriggerEnter ( Collider collider )
	{
		if (collider.gameObject.tag == "Player")
			{
				Application.LoadLevel(thisScene);
			}
	}


	public void SwapUVs ()
		{
			Mesh mesh = ((MeshFilter) transform.GetComponent(typeof(MeshFilter))).mesh;
			Vector2[] uvs = mesh.uv;
			 
			for(int i = 0; i < uvs.Length; i++)
				{
					// The shift per step is scrollSpeed times deltaTime. With 0.1 and a 0.02 s
					// step, that is 0.002.
					uvs[i] = uvs[i] + new Vector2(scrollSpeed * Time.deltaTime, 0);
				}
				
			mesh.uv = uvs;
		}
}
