/*
 * Scatters prefab copies at random positions and rotations inside the box covered by this object's
 * transform. Awake sets the counts to one dynamic cube and three static cubes, replacing any
 * inspector values, and Start then passes those counts and the three prefab fields to Generate.
 * Generate spawns all the dynamic copies, then the static ones, then exactly one point copy. Each
 * copy draws its own position and rotation.
 */
using UnityEngine;

[System.Serializable]
public class InternalCubeGenerator : MonoBehaviour
{
    public 	GameObject 	dynamicCubePrefab;
    public 	GameObject 	staticCubePrefab;
    public 	GameObject 	pointCubePrefab;
    
    public 	int 					dynamicCubeCount;
    public 	int 					staticCubeCount;
    
    public virtual void Awake () 
    {
        this.dynamicCubeCount = 1;
        this.staticCubeCount = 3;
    }

    public virtual void Generate (
        int					dCount	, 
        int					sCount	, 
        GameObject	dCube	, 
        GameObject	sCube	, 
        GameObject	pCube	)
    {
        int 			i 			= 0;
        int 			j 			= 0;
        
        // Each bound is the centre plus or minus half the local scale, moved 0.5 inward so that a
        // unit cube's centre stays half a unit from each face. For example, x 0 with scale 10
        // gives -4.5 to 4.5. A scale below 1 makes the minimum larger than the maximum.
        float 			minX 	= this.transform.position.x - this.transform.localScale.x / 2 + 0.5f;
        float 			maxX 	= this.transform.position.x + this.transform.localScale.x / 2 - 0.5f;
        
        float 			minY 	= this.transform.position.y - this.transform.localScale.y / 2 + 0.5f;
        float 			maxY 	= this.transform.position.y + this.transform.localScale.y / 2 - 0.5f;
        
        float 			minZ 	= this.transform.position.z - this.transform.localScale.z / 2 + 0.5f;
        float 			maxZ 	= this.transform.position.z + this.transform.localScale.z / 2 - 0.5f;
        
        float 			rndX;
        float 			rndY;
        float 			rndZ;
        float 			Xrot;
        float 			Yrot;
        float 			Zrot;

        for ( ; i < dCount; i++ )
        {
            rndX 		= Random.Range(minX, maxX);
            rndY 		= Random.Range(minY, maxY);
            rndZ 		= Random.Range(minZ, maxZ);
            
            // These arguments are ints, so Random.Range uses its integer overload, which excludes
            // the maximum, and the angles are whole degrees from 0 to 359.
            Xrot 		= Random.Range(0, 360);
            Yrot 		= Random.Range(0, 360);
            Zrot 		= Random.Range(0, 360);

            Instantiate(dCube, new Vector3(rndX, rndY, rndZ), Quaternion.Euler(Xrot, Yrot, Zrot));
        }
        
        for ( ; j < sCount; j++ )
        {
            rndX 		= Random.Range(minX, maxX);
            rndY 		= Random.Range(minY, maxY);
            rndZ 		= Random.Range(minZ, maxZ);
            
            Xrot 		= Random.Range(0, 360);
            Yrot 		= Random.Range(0, 360);
            Zrot 		= Random.Range(0, 360);
            
            Instantiate(sCube, new Vector3(rndX, rndY, rndZ), Quaternion.Euler(Xrot, Yrot, Zrot));
        }
        
        rndX 			= Random.Range(minX, maxX);
        rndY 			= Random.Range(minY, maxY);
        rndZ 			= Random.Range(minZ, maxZ);
        
        Xrot 			= Random.Range(0, 360);
        Yrot 			= Random.Range(0, 360);
        Zrot 			= Random.Range(0, 360);
        
        Instantiate(pCube, new Vector3(rndX, rndY, rndZ), Quaternion.Euler(Xrot, Yrot, Zrot));
    }
    
    public virtual void Start () 
    {
         this.Generate(this.dynamicCubeCount, this.staticCubeCount, this.dynamicCubePrefab, this.staticCubePrefab, this.pointCubePrefab);
    }
}
