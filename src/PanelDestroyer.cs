/*
 * When a Panel-tagged object stays in contact, destroys that panel, then destroys this object in
 * the next Update.
 */
using UnityEngine;

[System.Serializable]
public class PanelDestroyer : MonoBehaviour
{
	public bool destroyed;
	
	public virtual void Update () 
	{
		if(destroyed){
			Destroy(this.gameObject);
		}
	}
	
	public virtual void OnCollisionStay(Collision collision)
    {
		if (collision.gameObject.tag == "Panel"){
			Destroy(collision.gameObject);
			destroyed = true;
		}
	}
}
