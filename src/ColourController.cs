/*
 * A MonoBehaviour whose Start, Update and Main methods have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class ColourController : MonoBehaviour
{
	public void Start () {}

	public void Update () {}

	public void Main () {}
}
