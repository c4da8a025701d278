/*
 * Builds a chain of rooms joined by tunnels inside a coroutine that Start launches, making one
 * attempt per frame. A 5-unit room is placed at the origin first. Each attempt then picks an axis
 * and a side, puts a tunnel against the current room's face, sizes a new room beyond the tunnel
 * and tests it for overlap with a sphere. A rejected attempt is undone, while a kept room may
 * receive the enter, exit or end cube. After more than 25 rejections the coroutine stops yielding
 * and scene 1 is loaded once the loop ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoomGenerator : MonoBehaviour
{
	public GameObject 	room;
	public GameObject 	tunnelX;
	public GameObject 	tunnelZ;
	public GameObject 	portalEnter;
	public GameObject 	portalExit;
	public GameObject 	endCube;
	public bool 	  	loaded = true;

	public virtual IEnumerator GenerateRooms (
		GameObject room, 
		GameObject tunnelX, 
		GameObject tunnelZ, 
		GameObject enterCube, 
		GameObject exitCube,
		GameObject endCube)
	{
		int roomCount;
		int retryCount = 0;
		int kept = 0;
		int enter;
		int exit;
		
		float Xrot;
		float Yrot;
		float Zrot;
		
		float cubePosX;
		float cubePosY;
		float cubePosZ;
		
		float Xmin;
		float Ymin;
		float Zmin;
		
		float Xmax;
		float Ymax;
		float Zmax;

		int roomScaleY		= 5;
		int roomScaleX		= 5;
		int roomScaleZ		= 5;
		int roomPosX		= 0;
		int roomPosY		= 0;
		int roomPosZ		= 0;

		int tempRoomPosX;
		int tempRoomPosY;
		int tempRoomPosZ;
		int tempRoomScaleX;
		int tempRoomScaleY;
		int tempRoomScaleZ;
		
		int square;
		
		GameObject	roomInstance = null;
		
		int tunnelScaleY;
		int tunnelScaleX;
		int tunnelScaleZ;
		int tunnelPosX;
		int tunnelPosY;
		int tunnelPosZ;
		
		int tunnelSide;
		int min;
		
		GameObject		tunnelInstance = null;
		
		// roomCount is 3, 4 or 5. For 3 and 4 the ranges are empty or hold one value, and Unity
		// returns the minimum, so enter is 1 and exit is 2. For 5, enter is 1 or 2 and exit falls
		// between enter+1 and 3. Retries raise roomCount but leave enter and exit unchanged.
		roomCount		= Random.Range(3, 6);
		enter			= Random.Range(1, roomCount - 2);
		exit			= Random.Range(enter + 1, roomCount - 1);
		
		// The starting room is never tested for overlap and is not counted in kept.
		roomInstance	= Instantiate(room, new Vector3(roomPosX, roomPosY, roomPosZ), Quaternion.identity) as GameObject;
		roomInstance.transform.localScale = new Vector3(roomScaleX, roomScaleY, roomScaleZ);

        for (int i = 0; i < roomCount; i++)
        {
			bool roomGenCorrect = true;
			
			// Copies of the current room let a rejected attempt restore it.
			tempRoomPosX = roomPosX;
			tempRoomPosY = roomPosY;
			tempRoomPosZ = roomPosZ;
			
			tempRoomScaleX = roomScaleX;
			tempRoomScaleY = roomScaleY;
			tempRoomScaleZ = roomScaleZ;
			
			tunnelScaleY = 3;
				
			//Lo posiciona en X o en Z
			tunnelSide = Random.Range(1, 3);
					
			// tunnelSide and min are each 1 or 2. tunnelSide chooses the X or Z axis, and min
			// chooses the negative or positive face of the current room.
			if(tunnelSide == 1)
			{
				tunnelScaleX = Random.Range(3, 9);
				tunnelScaleZ = 3;

				min = Random.Range(1, 3);
				if(min == 1)
				{
					// For a room at 0 with scale 5 and a tunnel of length 7: 0 - 2 - 3 + 0.1 =
					// -4.9, which the cast truncates to -4. The tunnel then spans -7.5 to -0.5 and
					// reaches 2 units into the room, which spans -2.5 to 2.5. The positive side
					// mirrors this, with 4.9 truncated to 4.
					tunnelPosX = (int)(roomPosX - roomScaleX / 2 - tunnelScaleX / 2 + 0.1f);
							
					// The tunnel is raised by 0 up to half the room height minus 2. For height 5
					// the range is (0, 0), which yields 0; for height 16 it yields 0 to 5.
					tunnelPosY = roomPosY + Random.Range(0, roomScaleY / 2 - 1 - tunnelScaleY / 2);
							
					// This keeps the 3-wide tunnel at least one unit inside the wall's edges.
					// Scale 5 gives (0, 0), which yields 0; scale 16 gives -6 to 5.
					tunnelPosZ = roomPosZ + Random.Range( (-roomScaleZ / 2 + 1 + tunnelScaleZ / 2), (roomScaleZ / 2 - 1 - tunnelScaleZ / 2) );
					
					tunnelInstance	= Instantiate(tunnelX, new Vector3(tunnelPosX, tunnelPosY, tunnelPosZ), Quaternion.identity) as GameObject;
					
					// Height is 6 to 16. Half of the rooms are square in plan, with X equal to Z.
					roomScaleY	= Random.Range(6, 17);
					
					square = Random.Range(1, 3);
					if(square == 1)
					{
 						roomScaleX = Random.Range(6, 17);
						roomScaleZ = roomScaleX;
					}
					else
					{
						roomScaleX = Random.Range(6, 17); 
						roomScaleZ = Random.Range(6, 17);	
					}
					// Continuing the example with the tunnel at -4, length 7 and a new room of 10:
					// -4 - 3 - 5 + 0.1 = -11.9, truncated to -11. The new room spans -16 to -6 and
					// overlaps the tunnel's end at -7.5.
					roomPosX	= (int)(tunnelPosX - tunnelScaleX / 2 - roomScaleX / 2 + 0.1f);
					
					// The new room's centre is placed 0 up to half its height minus 2 above the
					// tunnel.
					roomPosY = tunnelPosY + Random.Range(0, roomScaleY / 2 - 1 - tunnelScaleY / 2);
							
					roomPosZ = tunnelPosZ + Random.Range( (-roomScaleZ / 2 + 1 + tunnelScaleZ / 2), (roomScaleZ / 2 - 1 - tunnelScaleZ / 2) );
				}
				else
				{
					tunnelPosX = (int)(roomPosX + roomScaleX / 2 + tunnelScaleX / 2 - 0.1f);
							
					tunnelPosY = roomPosY + Random.Range(0, roomScaleY / 2 - 1 - tunnelScaleY / 2);
							
					tunnelPosZ = roomPosZ + Random.Range( (-roomScaleZ / 2 + 1 + tunnelScaleZ / 2), (roomScaleZ / 2 - 1 - tunnelScaleZ / 2) );
					
					tunnelInstance	= Instantiate(tunnelX, new Vector3(tunnelPosX, tunnelPosY, tunnelPosZ), Quaternion.identity) as GameObject;
					
					roomScaleY	= Random.Range(6, 17);
					
					square = Random.Range(1, 3);
					if(square == 1)
					{
 						roomScaleX = Random.Range(6, 17);
						roomScaleZ = roomScaleX;
					}
					else
					{
						roomScaleX = Random.Range(6, 17); 
						roomScaleZ = Random.Range(6, 17);	
					}

					roomPosX	= (int)(tunnelPosX + tunnelScaleX / 2 + roomScaleX / 2 - 0.1f);
					
					roomPosY = tunnelPosY + Random.Range(0, roomScaleY / 2 - 1 - tunnelScaleY / 2);
							
					roomPosZ = tunnelPosZ + Random.Range( (-roomScaleZ / 2 + 1 + tunnelScaleZ / 2), (roomScaleZ / 2 - 1 - tunnelScaleZ / 2) );
				}
			}
			else
			{
				tunnelScaleX = 3;
				tunnelScaleZ = Random.Range(3, 9);

				
				min = Random.Range(1, 3);
				if(min == 1)
				{
					tunnelPosX = roomPosX + Random.Range( (-roomScaleX / 2 + 1 + tunnelScaleX / 2), (roomScaleX / 2 - 1 - tunnelScaleX / 2) );
							
					tunnelPosY = roomPosY + Random.Range(0, roomScaleY / 2 - 1 - tunnelScaleY / 2);
							
					tunnelPosZ = (int)(roomPosZ - roomScaleZ / 2 - tunnelScaleZ / 2 + 0.1f);
					
					tunnelInstance	= Instantiate(tunnelZ, new Vector3(tunnelPosX, tunnelPosY, tunnelPosZ), Quaternion.identity) as GameObject;
					
					// On the Z axis the new room's height may be as low as 4. For height 4 the
					// vertical offset range is (0, 0), which yields 0.
					roomScaleY	= Random.Range(4, 17);
					
					square = Random.Range(1, 3);
					if(square == 1)
					{
 						roomScaleX = Random.Range(6, 17);
						roomScaleZ = roomScaleX;
					}
					else
					{
						roomScaleX = Random.Range(6, 17); 
						roomScaleZ = Random.Range(6, 17);	
					}

					roomPosX = tunnelPosX + Random.Range( (-roomScaleX / 2 + 1 + tunnelScaleX / 2), (roomScaleX / 2 - 1 - tunnelScaleX / 2) );
					
					roomPosY = tunnelPosY + Random.Range(0, roomScaleY / 2 - 1 - tunnelScaleY / 2);
							
					roomPosZ	= (int)(tunnelPosZ - tunnelScaleZ / 2 - roomScaleZ / 2 + 0.1f);
				}
				else
				{
					tunnelPosX = roomPosX + Random.Range( (-roomScaleX / 2 + 1 + tunnelScaleX / 2), (roomScaleX / 2 - 1 - tunnelScaleX / 2) );
							
					tunnelPosY = roomPosY + Random.Range(0, roomScaleY / 2 - 1 - tunnelScaleY / 2);
							
					tunnelPosZ = (int)(roomPosZ + roomScaleZ / 2 + tunnelScaleZ / 2 - 0.1f);
					
					tunnelInstance	= Instantiate(tunnelZ, new Vector3(tunnelPosX, tunnelPosY, tunnelPosZ), Quaternion.identity) as GameObject;
					
					roomScaleY	= Random.Range(4, 17);
					
					square = Random.Range(1, 3);
					if(square == 1)
					{
 						roomScaleX = Random.Range(6, 17);
						roomScaleZ = roomScaleX;
					}
					else
					{
						roomScaleX = Random.Range(6, 17); 
						roomScaleZ = Random.Range(6, 17);	
					}
					
					roomPosX = tunnelPosX + Random.Range( (-roomScaleX / 2 + 1 + tunnelScaleX / 2), (roomScaleX / 2 - 1 - tunnelScaleX / 2) );
					
					roomPosY = tunnelPosY + Random.Range(0, roomScaleY / 2 - 1 - tunnelScaleY / 2);
							
					roomPosZ	= (int)(tunnelPosZ + tunnelScaleZ / 2 + roomScaleZ / 2 - 0.1f);
				}
			}

			
			// These are the inner bounds of the new room, inset by 0.5 with integer halving. They
			// are used only to place the cubes.
			Xmin = roomPosX - roomScaleX/2 + 0.5f;
			Xmax = roomPosX + roomScaleX/2 - 0.5f;
				
			Ymin = roomPosY - roomScaleY/2 + 0.5f;
			Ymax = roomPosY + roomScaleY/2 - 0.5f;
				
			Zmin = roomPosZ - roomScaleZ/2 + 0.5f;
			Zmax = roomPosZ + roomScaleZ/2 - 0.5f;
			
			tunnelInstance.transform.localScale = new Vector3(tunnelScaleX, tunnelScaleY, tunnelScaleZ);

			// The radius is half of the single largest dimension, using integer halving, so 11
			// gives 5. If the largest size is shared, for example X and Z both 10 with Y 8, no
			// branch matches and radius stays 0.
			float radius = 0;

			if(roomScaleX > roomScaleY && roomScaleX > roomScaleZ)
				radius = roomScaleX / 2;
			else if(roomScaleY > roomScaleX && roomScaleY > roomScaleZ)
				radius = roomScaleY / 2;
			else if(roomScaleZ > roomScaleX && roomScaleZ > roomScaleY)
				radius = roomScaleZ / 2;
			
			// The sphere is tested before the new room exists, so the new room's own collider
			// cannot be among the results.
			Collider[] colliders	= Physics.OverlapSphere(new Vector3(roomPosX, roomPosY, roomPosZ), radius);
			
			roomInstance	= Instantiate(room, new Vector3(roomPosX, roomPosY, roomPosZ), Quaternion.identity) as GameObject;
			roomInstance.transform.localScale = new Vector3(roomScaleX, roomScaleY, roomScaleZ);
			
			foreach(Collider col in colliders)
			{
				if(col)
				if(col.gameObject.tag == "Room")
				{
					// The first Room hit discards the attempt, restores the previous room and adds one
					// to roomCount. So i counts attempts, failed ones included; kept counts placed rooms.
					Destroy(tunnelInstance.gameObject);
					Destroy(roomInstance.gameObject);
					roomPosX = tempRoomPosX;
                    roomPosY = tempRoomPosY;
                    roomPosZ = tempRoomPosZ;
					roomScaleX = tempRoomScaleX;
                    roomScaleY = tempRoomScaleY;
                    roomScaleZ = tempRoomScaleZ;
					roomCount++;
					Debug.Log("retrying room spawn");	
					retryCount++;
					roomGenCorrect = false;
					break;
				}
			}
			
			if(roomGenCorrect)
			{
				// enter and exit are compared with kept, so with values 1 and 2 the second and
				// third rooms the loop keeps receive the enter and exit cubes.
				if(kept == enter)
				{
					Xrot = Random.Range(0, 360);
					Yrot = Random.Range(0, 360);
					Zrot = Random.Range(0, 360);
					
					cubePosX = Random.Range(Xmin, Xmax);
					cubePosY = Random.Range(Ymin, Ymax);
					cubePosZ = Random.Range(Zmin, Zmax);
					Instantiate(enterCube, new Vector3(cubePosX, cubePosY, cubePosZ), Quaternion.Euler(Xrot,Yrot,Zrot));
				}
				if(kept == exit)
				{
					Xrot = Random.Range(0, 360);
					Yrot = Random.Range(0, 360);
					Zrot = Random.Range(0, 360);
					
					cubePosX = Random.Range(Xmin, Xmax);
					cubePosY = Random.Range(Ymin, Ymax);
					cubePosZ = Random.Range(Zmin, Zmax);
					Instantiate(exitCube, new Vector3(cubePosX, cubePosY, cubePosZ), Quaternion.Euler(Xrot,Yrot,Zrot));
				}
				// A rejected final attempt raises roomCount and the loop goes on, so the last
				// iteration always keeps its room and the end cube goes in the last kept room.
				if(i == roomCount - 1)
				{
					Xrot = Random.Range(0, 360);
					Yrot = Random.Range(0, 360);
					Zrot = Random.Range(0, 360);
					
					// The end cube stays at least one unit from the minimum X and Z faces, and
					// within the lower half of the room.
					cubePosX = Random.Range(Xmin + 1, Xmax);
					cubePosY = Random.Range(Ymin + 1, Ymin + roomScaleY / 2);
					cubePosZ = Random.Range(Zmin + 1, Zmax);
					Instantiate(endCube, new Vector3(cubePosX, cubePosY, cubePosZ), Quaternion.Euler(Xrot,Yrot,Zrot));
				}
				kept++;
			}
			// Once rejections pass 25, every remaining attempt runs within the current frame.
			if(retryCount > 25)
				loaded = false;
			else
            	yield return null;
        }
		// A level that took more than 25 retries is loaded again.
		if(loaded == false)
			Application.LoadLevel(1);
    }

    public virtual void Start ()
    {
		// StartCoroutine returns at the first yield, so here loaded is read after the first attempt
		// only; GenerateRooms reads it again when it ends.
		StartCoroutine(  this.GenerateRooms(this.room, this.tunnelX, this.tunnelZ, this.portalEnter, this.portalExit, this.endCube) );
	
		if(loaded == false)
			Application.LoadLevel(1);
    }
}
