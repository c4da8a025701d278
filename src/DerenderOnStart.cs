using System;
using UnityEngine;

[Serializable]
public class DerenderOnStart : MonoBehaviour
{
	// Hides this object until MenuScript shows it.
	public void Start ()
	{
		renderer.enabled = false;
	}
}
