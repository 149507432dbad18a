/*
 * A rock source that spawns a rock prefab one unit above itself on every hit and refills its
 * health to 15 once it drops to zero or below.
 */
using UnityEngine;

public class RockLogic : MonoBehaviour
{
    public int health;
    public GameObject rock;
    void Update()
    {
        if (health <= 0)
        {
            health = 15;
        }
    }

    public void TakeDamage(int amount)
    {
        health -= amount;
        Instantiate(rock, new Vector3(transform.position.x, transform.position.y+1, transform.position.z), Random.rotation);
    }
}
