/*
 * Draws a single box at the top left showing lString on every GUI pass.
 */
using System;
using UnityEngine;

[Serializable]
public class EndGui : MonoBehaviour
{
	public string lString;
	
	public void OnGUI ()
		{
			GUI.Box (new Rect (10, 10, 140, 25), lString);
		}
}
