using UnityEngine;

[System.Serializable]
public class MenuScript : MonoBehaviour
{
	public bool run;
	public bool face;
	public GameObject controls;
	public GameObject guitexts;
	
    public virtual void Update () 
    {
        if(Input.GetKey(KeyCode.Escape) && !run && !face)
		{
			run = true;
		}
		
		// Once either flag is set, the other can no longer be set. A later Return then loads level
		// 2 after Return (a new press), or level 1 after Escape.
		if(Input.GetKey(KeyCode.Return) && !run && !face)
		{
			face = true;
		}
		else if(face)
		{
			Destroy(guitexts);
			controls.renderer.enabled = true;
			if(Input.GetKeyDown(KeyCode.Return))
			{
				Application.LoadLevel(2);
			}
		}
		else if(run)
		{
			Destroy(guitexts);
			controls.renderer.enabled = true;
			if(Input.GetKey(KeyCode.Return))
			{
				Application.LoadLevel(1);
			}
		}
    }
	
	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width - 100, 0, 100, 50), "Quit Game"))
		{
			Application.Quit();
		}
	}
}
