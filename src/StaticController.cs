/*
 * Scrolls the mesh's texture horizontally by shifting every UV coordinate each physics step.
 */
using System;
using UnityEngine;
[Serializable]
public class StaticController : MonoBehaviour
{
    public float scrollSpeed = 0.1f;
    
    public void FixedUpdate()
    {
        SwapUVs();
    }
    
    public void SwapUVs()
    {
        // Reading MeshFilter.mesh gives this object its own mesh instance, so other objects that
        // share the mesh are not changed.
        Mesh mesh = ((MeshFilter)this.transform.GetComponent(typeof(MeshFilter))).mesh;
        Vector2[] uvs = mesh.uv;
        for (int i = 0; i < uvs.Length; i++)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the UVs move by
            // scrollSpeed per second.
            uvs[i] = uvs[i] + new Vector2(scrollSpeed * Time.deltaTime, 0);
        }
        mesh.uv = uvs;
    }
}
