/*
 * Moves any collider that enters this trigger to the position of an object tagged "Exit". That
 * object is looked up lazily in Update.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;
[Serializable]
public class Teleporter : MonoBehaviour
{
    public GameObject exit;
    
    public void Update()
    {
        // The search and the log repeat every frame for as long as no "Exit" object is found.
        if (exit == null)
        {
            exit = GameObject.FindWithTag("Exit");
            Debug.Log("Found Exit");
        }
    }
    
    public void OnTriggerEnter(Collider collider)
    {
        collider.transform.position = exit.transform.position;
    }
}
