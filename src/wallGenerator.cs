/*
 * Builds walls of unit panels around a room object when the scene starts. Start reads the room's
 * scale and position, turns them into integer sizes and a lower corner, picks one colour channel
 * at random, and passes the same values to five face builders. Each builder walks a grid across
 * one face, creates one panel per cell half a unit outward, and tints it with a random shade of
 * the shared channel. The x faces use wallX, the top face uses wallY and the z faces use wallZ; no
 * face is built at minimum y.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
[Serializable]
public class wallGenerator : MonoBehaviour
{
    public GameObject wallX;
    public GameObject wallY;
    public GameObject wallZ;
    public GameObject room;
    /// <summary>
    /// Holds 1, 2 or 3, selecting red, green or blue for every panel in this room.
    /// </summary>
    public int colourPicker;
    
    /// <summary>
    /// Fills the low-x face with a yScale by zScale grid, so a 5 by 4 room face gets 20 panels;
    /// zero or negative scales create none.
    /// </summary>
    public void GeneratePanelsXmin(GameObject wallPrefab, GameObject room, int xScale, int yScale, int zScale, int xOrigin, int yOrigin, int zOrigin, int rgb)
    {
        for (int y = 0; y <= yScale - 1; y++)
        {
            for (int z = 0; z <= zScale - 1; z++)
            {
                // Panel centres sit on whole-number cells from the origin, and the half-unit shift
                // places this face on the room boundary.
                GameObject wall = (GameObject)Object.Instantiate(wallPrefab, new Vector3(xOrigin - 0.5f, yOrigin + y, zOrigin + z), Quaternion.identity);
                // The float overload of Random.Range includes both ends, so a shade is never fully
                // dark.
                float pick = UnityEngine.Random.Range(0.1f, 1);
                Color colour;
                colour = default(Color);
                // For rgb values other than 1 to 3, the colour stays default(Color), which is
                // transparent black.
                switch (rgb)
                {
                    case 1:
                        colour = new Color(pick, 0, 0, 1);
                        break;
                    case 2:
                        colour = new Color(0, pick, 0, 1);
                        break;
                    case 3:
                        colour = new Color(0, 0, pick, 1);
                        break;
                }
                
                // Reading renderer.material gives each panel its own material copy, so shades
                // differ from panel to panel.
                wall.renderer.material.color = colour;
            }
        }
    }
    
    /// <summary>
    /// Same grid as the low-x face, moved to the far x side.
    /// </summary>
    public void GeneratePanelsXmax(GameObject wallPrefab, GameObject room, int xScale, int yScale, int zScale, int xOrigin, int yOrigin, int zOrigin, int rgb)
    {
        // Moving the origin by xScale and keeping the same -0.5 offset places this face one room
        // width from the low face.
        xOrigin = xOrigin + xScale;
        for (int y = 0; y <= yScale - 1; y++)
        {
            for (int z = 0; z <= zScale - 1; z++)
            {
                GameObject wall = (GameObject)Object.Instantiate(wallPrefab, new Vector3(xOrigin - 0.5f, yOrigin + y, zOrigin + z), Quaternion.identity);
                float pick = UnityEngine.Random.Range(0.1f, 1);
                Color colour;
                colour = default(Color);
                switch (rgb)
                {
                    case 1:
                        colour = new Color(pick, 0, 0, 1);
                        break;
                    case 2:
                        colour = new Color(0, pick, 0, 1);
                        break;
                    case 3:
                        colour = new Color(0, 0, pick, 1);
                        break;
                }
                
                wall.renderer.material.color = colour;
            }
        }
    }
    
    /// <summary>
    /// Builds only the ceiling, an xScale by zScale grid of wallY panels.
    /// </summary>
    public void GeneratePanelsYmax(GameObject wallPrefab, GameObject room, int xScale, int yScale, int zScale, int xOrigin, int yOrigin, int zOrigin, int rgb)
    {
        // With a y origin of 0 and height 3, the panels sit at y = 2.5.
        yOrigin = yOrigin + yScale;
        for (int z = 0; z <= zScale - 1; z++)
        {
            for (int x = 0; x <= xScale - 1; x++)
            {
                GameObject wall = (GameObject)Object.Instantiate(wallPrefab, new Vector3(xOrigin + x, yOrigin - 0.5f, zOrigin + z), Quaternion.identity);
                float pick = UnityEngine.Random.Range(0.1f, 1);
                Color colour;
                colour = default(Color);
                switch (rgb)
                {
                    case 1:
                        colour = new Color(pick, 0, 0, 1);
                        break;
                    case 2:
                        colour = new Color(0, pick, 0, 1);
                        break;
                    case 3:
                        colour = new Color(0, 0, pick, 1);
                        break;
                }
                
                wall.renderer.material.color = colour;
            }
        }
    }
    
    /// <summary>
    /// Covers the low-z face with an xScale by yScale grid of wallZ panels.
    /// </summary>
    public void GeneratePanelsZmin(GameObject wallPrefab, GameObject room, int xScale, int yScale, int zScale, int xOrigin, int yOrigin, int zOrigin, int rgb)
    {
        for (int y = 0; y <= yScale - 1; y++)
        {
            for (int x = 0; x <= xScale - 1; x++)
            {
                GameObject wall = (GameObject)Object.Instantiate(wallPrefab, new Vector3(xOrigin + x, yOrigin + y, zOrigin - 0.5f), Quaternion.identity);
                float pick = UnityEngine.Random.Range(0.1f, 1);
                Color colour;
                colour = default(Color);
                switch (rgb)
                {
                    case 1:
                        colour = new Color(pick, 0, 0, 1);
                        break;
                    case 2:
                        colour = new Color(0, pick, 0, 1);
                        break;
                    case 3:
                        colour = new Color(0, 0, pick, 1);
                        break;
                }
                
                wall.renderer.material.color = colour;
            }
        }
    }
    
    /// <summary>
    /// Same as the low-z face, but moved zScale units along z.
    /// </summary>
    public void GeneratePanelsZmax(GameObject wallPrefab, GameObject room, int xScale, int yScale, int zScale, int xOrigin, int yOrigin, int zOrigin, int rgb)
    {
        zOrigin = zOrigin + zScale;
        for (int y = 0; y <= yScale - 1; y++)
        {
            for (int x = 0; x <= xScale - 1; x++)
            {
                GameObject wall = (GameObject)Object.Instantiate(wallPrefab, new Vector3(xOrigin + x, yOrigin + y, zOrigin - 0.5f), Quaternion.identity);
                float pick = UnityEngine.Random.Range(0.1f, 1);
                Color colour;
                colour = default(Color);
                switch (rgb)
                {
                    case 1:
                        colour = new Color(pick, 0, 0, 1);
                        break;
                    case 2:
                        colour = new Color(0, pick, 0, 1);
                        break;
                    case 3:
                        colour = new Color(0, 0, pick, 1);
                        break;
                }
                
                wall.renderer.material.color = colour;
            }
        }
    }
    
    /// <summary>
    /// All five faces share one origin and one colour channel, so the room looks consistent.
    /// </summary>
    public void Start()
    {
        // Casting truncates scale, so a scale of 5.8 gives 5 panels along that axis.
        int xScale = (int)room.transform.localScale.x;
        int yScale = (int)room.transform.localScale.y;
        int zScale = (int)room.transform.localScale.z;
        // The halving uses integer division: a room at x 10 with scale 5 gives 10 - 2 = 8, so the
        // low face sits at 7.5 and the high face at 12.5.
        float xOrigin = room.transform.position.x - xScale / 2;
        float yOrigin = room.transform.position.y - yScale / 2;
        float zOrigin = room.transform.position.z - zScale / 2;
        // The integer overload excludes the upper bound, so the result is 1, 2 or 3.
        colourPicker = UnityEngine.Random.Range(1, 4);
        // The float origins are cast to int here, so positions with a fractional part are
        // truncated toward zero.
        GeneratePanelsXmin(wallX, room, xScale, yScale, zScale, (int)xOrigin, (int)yOrigin, (int)zOrigin, colourPicker);
        GeneratePanelsXmax(wallX, room, xScale, yScale, zScale, (int)xOrigin, (int)yOrigin, (int)zOrigin, colourPicker);
        GeneratePanelsYmax(wallY, room, xScale, yScale, zScale, (int)xOrigin, (int)yOrigin, (int)zOrigin, colourPicker);
        GeneratePanelsZmin(wallZ, room, xScale, yScale, zScale, (int)xOrigin, (int)yOrigin, (int)zOrigin, colourPicker);
        GeneratePanelsZmax(wallZ, room, xScale, yScale, zScale, (int)xOrigin, (int)yOrigin, (int)zOrigin, colourPicker);
    }
}
