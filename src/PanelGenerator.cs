/*
 * Tiles the bottom of a room object with panel prefabs. Start passes the panel, room, separation
 * and fill flag to GeneratePanels, which steps across X and Z by the separation. When the flag is
 * set, each panel is stretched to the step size.
 */
using UnityEngine;

[System.Serializable]
public class PanelGenerator : MonoBehaviour
{
	public GameObject panel;
	public int separation = 1;
	public bool fillFloor;
	public GameObject room;
	
    public virtual void GeneratePanels (GameObject panelPrefab, GameObject room, int length, bool fill)
    {
        // The scales are truncated to int and halved with integer division, so a scale of 5 puts
        // the starting corner 2 from the centre, not 2.5.
        int 		roomScaleX 	= (int) room.transform.localScale.x;
        int 		roomScaleY 	= (int) room.transform.localScale.y;
        int 		roomScaleZ 	= (int) room.transform.localScale.z;

        float 		roomPosX 	= room.transform.position.x - roomScaleX / 2;
        float 		roomPosY 	= room.transform.position.y - roomScaleY / 2;
        float 		roomPosZ 	= room.transform.position.z - roomScaleZ / 2;

		int distanceZ;
        int distanceX;

        GameObject panelInstance;

        // With a scale of 10 and a separation of 3, panels sit at offsets 0, 3, 6 and 9 on each
        // axis.
        for (distanceZ = 0; distanceZ <= roomScaleZ - 1; distanceZ += length)
        {
            distanceX = 0;
            
            for ( ; distanceX <= roomScaleX - 1; distanceX += length)
            {
                panelInstance 	= Instantiate(panelPrefab,
                                        new Vector3(roomPosX + distanceX, roomPosY, roomPosZ + distanceZ),
                                        Quaternion.identity) as GameObject;
                if(fill)							
					panelInstance.transform.localScale = new Vector3(length, 1, length);
            }
        }
    }

    public virtual void Start ()
    {
        this.GeneratePanels(this.panel, this.room, this.separation, this.fillFloor);
    }
}
