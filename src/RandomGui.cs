/*
 * Draws an outer box labelled with lString and three rows for score, multiplier and points. Update
 * rebuilds the text of those rows from ScoreKeeperRandom every frame.
 */
using UnityEngine;

[System.Serializable]
public class RandomGui : MonoBehaviour
{
	public string lString;
	public int score = 0;
	public string scoreString;
	public string sString;
	public float multiplier;
	public string multiplierString;
	public string mString;
	public int cubes = 0;
	public string cubesString;
	public string cString;
	
	public virtual void OnGUI()
	{
        // Each row sits 30 pixels below the one before, inside the 140 by 120 outer box. The
        // strings come from the latest Update.
        GUI.Box (new Rect (10,10,140,120), lString);
		GUI.Box (new Rect (20,40,120,25), sString);
		GUI.Box (new Rect (20,70,120,25), mString);
		GUI.Box (new Rect (20,100,120,25), cString);
    }
	
	public virtual void Update () 
	{
		// Copies the static ScoreKeeperRandom totals into display strings every frame. The score is
		// truncated to int.
		score		        = (int) ScoreKeeperRandom.score;
		scoreString         = score.ToString();
		sString		        = "Score: " + scoreString;
		multiplier	        = ScoreKeeperRandom.multiplier;
		multiplierString    = multiplier.ToString();
		mString		        = "Multiplier: " + multiplierString;
		cubes 		        = ScoreKeeperRandom.cubesCollected;
		cubesString         = cubes.ToString();
		cString		        = "Points: " + cubesString;
	}
}
