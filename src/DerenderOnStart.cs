using System;
using UnityEngine;

[Serializable]
public class DerenderOnStart : MonoBehaviour
{
	public void Main () {}
}
