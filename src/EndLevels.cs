/*
 * Shows a score panel. Update copies the score, multiplier and collected count from ScoreKeeper's
 * static fields into display strings each frame. OnGUI then draws them as three boxes stacked
 * inside a titled outer box.
 */
using System;
using UnityEngine;

[Serializable]
public class EndLevels : MonoBehaviour
{
	public string lString;	
	public int score;
	public string scoreString;
	public string sString;
	public float multiplier;
	public string multiplierString;
	public string mString;
	public int cubes;
	public string cubesString;
	public string cString;

	
	public void OnGUI ()
		{
			// The outer box is 120 high, which fits the three 25-high rows placed 30 apart
			// starting at y 40.
			GUI.Box (new Rect (10, 10, 140, 120), lString);
			GUI.Box (new Rect (20, 40, 120, 25), sString);
			GUI.Box (new Rect (20, 70, 120, 25), mString);
			GUI.Box (new Rect (20, 100, 120, 25), cString);
		}
		

	public void Update ()
	{
		// The cast truncates toward zero, so a score of 12.7 shows as 12.
		score = (int) ScoreKeeper.score;
		scoreString = score.ToString ();
		sString = "Score: " + scoreString;
		multiplier = ScoreKeeper.multiplier;
		multiplierString = multiplier.ToString ();
		mString = "Multiplier: " + multiplierString;
		cubes = ScoreKeeper.cubesCollected;
		cubesString = cubes.ToString ();
		cString = "Points: " + cubesString + "/2";
	}
}
