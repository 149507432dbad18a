using UnityEngine;

/// <summary>
/// A breakable rock: each hit spawns a loose rock and shrinks the node by 5 per axis; at zero
/// health it bursts into six rocks and is removed.
/// </summary>
public class StoneNodeLogic : MonoBehaviour
{
    public GameObject rock;
    public float health = 10f;
	// Start is called before the first frame update
	void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0f)
        {
            // Six rocks, i from 5 down to 0; Destroy is requested on the last one.
            for (int i = 5; i >= 0; i--)
            {
                GameObject child = Instantiate(rock, transform.position, Quaternion.identity);
                child.transform.localScale = new Vector3(Random.Range(24f, 26f), Random.Range(15f, 17f), Random.Range(24f, 26f));
                // Integer Random.Range excludes the upper bound, so offsets are -1 or 0 on x and
                // z, and always 0 on y.
                child.transform.position = child.transform.position + new Vector3(Random.Range(-1, 1), Random.Range(0, 1), Random.Range(-1, 1));
                Debug.Log(i);
                if (i == 0)
                {
                    Destroy(gameObject); //on last spawn, destroy the original as it is completely gone.
                }
            }
        }
    }
    public void TakeDamage(int amount) //called by player raycast
    {
        health -= amount;
        Debug.Log("damage taken" + amount);
        GameObject child = Instantiate(rock, transform.position, Quaternion.identity);
        child.transform.localScale = new Vector3(Random.Range(24f, 26f), Random.Range(15f, 17f), Random.Range(24f, 26f));
        transform.localScale = new Vector3(transform.localScale.x - 5, transform.localScale.y - 5, transform.localScale.z - 5);
    } //spawn a smaller version of the rock, shrink the parent.

}
