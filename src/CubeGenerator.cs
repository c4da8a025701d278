/*
 * Scatters copies of a prefab inside up to four room boxes when the scene starts, each with a
 * random position, scale and rotation. Start calls Generate for each room allowed by roomCount,
 * always with the same prefab, then sets loaded. Generate treats a room's position as the centre
 * of a box and its local scale as the box's full size.
 */
using System;
using UnityEngine;

[Serializable]
public class CubeGenerator : MonoBehaviour
{
	public GameObject cubePrefab;
	public bool loaded = false;
	public Transform roomTransform1;
	public Transform roomTransform2;
	public Transform roomTransform3;
	public Transform roomTransform4;
	/// <summary>
	/// Rooms numbered up to roomCount are filled. Zero or less fills none, and anything above 4
	/// fills all four.
	/// </summary>
	public int roomCount = 1;
	public int cubeCount1 = 10;
	public int cubeCount2 = 15;
	public int cubeCount3 = 25;
	public int cubeCount4 = 50;	

	public void Generate (Transform room, int cubeCount, GameObject cube)
	{
		float minX = default(float);
		float maxX = default(float);
		float minY = default(float);
		float maxY = default(float);
		float minZ = default(float);
		float maxZ = default(float);
		float xPos = default(float);
		float yPos = default(float);
		float zPos = default(float);
		float yScale = default(float);
		float zScale = default(float);
		float xScale = default(float);
		float xRot = default(float);
		float yRot = default(float);
		float zRot = default(float);
		int i = default(int);
		// Bounds reach half the scale each way from the centre. For example, position x 10 with
		// scale x 4 gives minX 8 and maxX 12.
		minX = room.transform.position.x - (room.transform.localScale.x / 2);
		maxX = room.transform.position.x + (room.transform.localScale.x / 2);
		minY = room.transform.position.y - (room.transform.localScale.y / 2);
		maxY = room.transform.position.y + (room.transform.localScale.y / 2);
		minZ = room.transform.position.z - (room.transform.localScale.z / 2);
		maxZ = room.transform.position.z + (room.transform.localScale.z / 2);
		// A cubeCount of zero or less creates nothing.
		for (; i < cubeCount; i++) {
			// The float overload returns values with both ends inclusive, so cubes can sit exactly
			// on a room's faces.
			xPos = UnityEngine.Random.Range (minX, maxX);
			yPos = UnityEngine.Random.Range (minY, maxY);
			zPos = UnityEngine.Random.Range (minZ, maxZ);
			xScale = UnityEngine.Random.Range (0.25f, 1f);
			yScale = UnityEngine.Random.Range (0.25f, 1f);
			zScale = UnityEngine.Random.Range (0.25f, 1f);
			// Integer arguments pick the int overload, which excludes the maximum, so angles are
			// whole degrees from 0 to 359.
			xRot = UnityEngine.Random.Range (0, 360);
			yRot = UnityEngine.Random.Range (0, 360);
			zRot = UnityEngine.Random.Range (0, 360);
			GameObject go = (GameObject) Instantiate (cube, new Vector3 (xPos, yPos, zPos), Quaternion.Euler (xRot, yRot, zRot));
			// This replaces the prefab's own scale, so each axis ends up between 0.25 and 1.
			go.transform.localScale = new Vector3 (xScale, yScale, zScale);
		}
	}


	public void Start () {
		if (roomCount >= 1) Generate (roomTransform1, cubeCount1, cubePrefab);
		if (roomCount >= 2) Generate (roomTransform2, cubeCount2, cubePrefab);
		if (roomCount >= 3) Generate (roomTransform3, cubeCount3, cubePrefab);
		if (roomCount >= 4) Generate (roomTransform4, cubeCount4, cubePrefab);
		// Set only after every requested room has been filled.
		loaded = true;
	}
}
