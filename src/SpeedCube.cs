/*
 * Gives a timed speed boost after the character controller touches an object tagged "SpeedCube".
 * The hit sets state to 1 and removes the cube; FixedUpdate then counts physics steps, keeping the
 * static speedModifier at 2 until timer reaches timerLimit. On that step state returns to 0, and
 * the following step clears the timer and sets the modifier back to 1.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
[Serializable]
public class SpeedCube : MonoBehaviour
{
    public int state;
    public int timer;
    public int timerLimit = 150;
    [NonSerialized]
    public static int speedModifier;
    
    public void OnControllerColliderHit(ControllerColliderHit hit)
    {
        GameObject hitGO = hit.collider.gameObject;
        if (hitGO.tag == "SpeedCube")
        {
            // Hitting another cube during a boost does not reset timer, so the boost still ends at
            // the original limit.
            state = 1;
            Object.Destroy(hitGO);
        }
    }
    
    public void FixedUpdate()
    {
        if (state == 1)
        {
            timer++;
            speedModifier = 2;
            Debug.Log("SPEEEEEEDDDD!!!!!!");
        }
        else if (state == 0)
        {
            timer = 0;
            speedModifier = 1;
        }
        
        // With the default 150 and a 0.02 s fixed step, the boost lasts about three seconds.
        if (timer == timerLimit)
        {
            state = 0;
        }
    }
}
