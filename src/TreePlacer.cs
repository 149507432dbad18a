/*
 * Scatters trees over the area of this object's BoxCollider. On the first Update with done false,
 * it places numberOfTreesToInstantiate randomly chosen prefabs at random x and z positions inside
 * the collider bounds. Each tree is set at the height a downward raycast hits.
 */
using UnityEngine;

public class TreePlacer : MonoBehaviour
{
    public GameObject[] treePrefabs;
    public int numberOfTreesToInstantiate;
    public bool randomizeRotation;
    GameObject treeToInstant;
    Vector3 locationToInstant;

    [Space(20)]
    public bool done;

    BoxCollider myCol;
    RaycastHit hit;

    // Start is called before the first frame update
    void Start()
    {
        myCol = this.GetComponent<BoxCollider>();


    }

    // Update is called once per frame
    void Update()
    {
        

        if (!done)
        {
            // The loop variable a counts the original total while the field is decremented
            // alongside it, so both reach 0 together and done is set on the last tree. A starting
            // count of 0 places nothing and leaves done false.
            for (int a = numberOfTreesToInstantiate; a > 0; a--)
            {
                Location();
                // The ray is cast from 400 units above the random point to find the surface below,
                // and the hit height becomes the tree's y.
                Physics.Raycast(new Vector3(locationToInstant.x, locationToInstant.y + 400, locationToInstant.z), -Vector3.up, out hit);

                if (randomizeRotation)
                {
                    Instantiate(treeToInstant, new Vector3(locationToInstant.x, hit.point.y, locationToInstant.z), Random.rotation);
                }                
                else
                {
                    Instantiate(treeToInstant, new Vector3(locationToInstant.x, hit.point.y, locationToInstant.z), Quaternion.identity); 
                }
                numberOfTreesToInstantiate--;
                if (numberOfTreesToInstantiate == 0)
                {
                    done = true;
                    Debug.Log("Finished Successfully");
                }
            }
        }    
    }

    void TreeRandomizer ()
    {
        treeToInstant = treePrefabs[Random.Range(0, treePrefabs.Length)]; 
    }

    void Location ()
    {
        TreeRandomizer(); 
        // The y used here is the previous hit height. Update does not use it, since it takes the
        // tree's height from the new raycast, so only x and z matter.
        locationToInstant = new Vector3(Random.Range(myCol.bounds.min.x, myCol.bounds.max.x), hit.point.y, Random.Range(myCol.bounds.min.z, myCol.bounds.max.z)); 
    }
}
