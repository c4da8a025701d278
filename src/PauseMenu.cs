/*
 * Escape toggles a pause by setting Time.timeScale to 0 or 1, and the cursor is shown only while
 * paused. While paused, the game draws Quit, Resume and Restart buttons; Restart reloads the scene
 * whose index is in level.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour
{
	public bool paused;
	public int level;
	
    public virtual void Update () 
    {
		// GetKeyDown is true only in the frame the key goes down, so one press flips paused once.
		if(!paused && Input.GetKeyDown(KeyCode.Escape))
		{
			paused = true;
			Time.timeScale = 0;
		}
		else if(paused && Input.GetKeyDown(KeyCode.Escape))
		{
			paused = false;
			Time.timeScale = 1;
		}
		
		// The Resume button only clears paused, so this reset is what brings time back to 1 on the
		// next frame.
		if(!paused)
		{
			Screen.showCursor = false;
			Time.timeScale = 1;
		}
		
		if(paused)
		{
			Screen.showCursor = true;
		}
    }
	
	public virtual void OnGUI()
	{
		if(paused)
		{
			if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 25, 100, 25), "Quit Game"))
			{
				Application.Quit();
			}
			
			if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 75, 100, 25), "Resume Game"))
			{
				paused = false;
			}
			
			if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 50, 100, 25), "Restart Game"))
			{
				Application.LoadLevel(level);
			}
		}
	}
}
