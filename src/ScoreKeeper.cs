/*
 * Builds a score from trigger pickups: entering a "Door" or "PointCube" trigger adds a points
 * value scaled by a shared multiplier, then raises that multiplier. Update copies the accumulated
 * bonus into the static score every frame and logs it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
[Serializable]
public class ScoreKeeper : MonoBehaviour
{
    /// <summary>
    /// Static fields are shared by every instance, so two keepers in a scene add to the same
    /// multiplier and cube count.
    /// </summary>
    [NonSerialized]
    public static float score;
    [NonSerialized]
    public static int cubesCollected;
    public float bonus;
    public GameObject player;
    [NonSerialized]
    public static float multiplier = 1;
    
    public void Update()
    {
        // Score is overwritten rather than added to, so bonus is the only running total.
        score = bonus;
        Debug.Log(score);
    }
    
    public void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Door")
        {
            // With multiplier 1 a door adds 20, then the multiplier becomes 1.1, so the next door
            // adds 22.
            bonus = bonus + 20 * multiplier;
            multiplier = multiplier + 0.1f;
            // This destroys only the Collider component, so the door object itself stays in the
            // scene.
            Object.Destroy(collider);
        }
        
        if (collider.gameObject.tag == "PointCube")
        {
            bonus = bonus + 50 * multiplier;
            multiplier = multiplier + 0.1f;
            Object.Destroy(collider.gameObject);
            cubesCollected++;
        }
    }
}
