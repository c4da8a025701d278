/*
 * Moves the object up and down within 0.1 of its starting local height, turning back at either
 * limit. Its speed also sets the blue channel of its colour.
 */
using UnityEngine;

[System.Serializable]
public class PanelControllerY : MonoBehaviour
{
	public float tempY;
	public float midY;
	public float maxY;
	public float minY;
	public int direction = 1;
	public float speed;
	
	public virtual void Start () 
	{
		midY = this.transform.localPosition.y;
		maxY = midY + 0.1f;
		minY = midY - 0.1f;
	}
	
	public virtual void Awake () 
	{
		// The integer Random.Range excludes its upper bound, so speed is 1 or 2.
		speed = Random.Range(1, 3);
	}
	
	public virtual void Update () 
	{
		this.renderer.material.color = new Color(0,0,speed,1);
		Vector3 position = this.transform.position;
		position.y += 0.1f * speed * Time.deltaTime * direction;
		this.transform.position = position;
		
		if(this.transform.localPosition.y <= minY)
		{
			direction = 1;
		}
		if(this.transform.localPosition.y >= maxY)
		{
			direction = -1;
		}
	}
}
