/*
 * Scores height gained since Start plus pickup bonuses. Start records the player's starting y,
 * Update adds the current rise to the accumulated bonus each frame, and trigger entries with
 * "Door" or "PointCube" add a base value plus a random extra, scaled by a shared multiplier that
 * grows after each pickup.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
[Serializable]
public class ScoreKeeperRandom : MonoBehaviour
{
    [NonSerialized]
    public static float score;
    [NonSerialized]
    public static int cubesCollected;
    public float origin;
    public float randBonus;
    public float bonus;
    public GameObject player;
    [NonSerialized]
    public static float multiplier = 1;
    
    public void Start()
    {
        // Baseline for the height part of the score; Start must run before Update reads it.
        origin = player.transform.position.y;
    }
    
    public void Update()
    {
        // A player 12 units above the start with bonus 30 scores 42.
        score = player.transform.position.y - origin + bonus;
        Debug.Log(score);
    }
    
    public void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Door")
        {
            // The float overload of Random.Range includes both ends, so the extra lies between 1.1
            // and 10.1.
            randBonus = UnityEngine.Random.Range(1.1f, 10.1f);
            // For example, at multiplier 1.2 with an extra of 5, a door adds (20 + 5) * 1.2 = 30.
            bonus = bonus + (20 + randBonus) * multiplier;
            multiplier = multiplier + 0.1f;
            Object.Destroy(collider);
        }
        
        if (collider.gameObject.tag == "PointCube")
        {
            randBonus = UnityEngine.Random.Range(1.1f, 10.1f);
            bonus = bonus + (50 + randBonus) * multiplier;
            multiplier = multiplier + 0.1f;
            Object.Destroy(collider.gameObject);
            cubesCollected++;
        }
    }
}
