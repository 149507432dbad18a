using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Picks a new random reachable point within wanderRadius every wanderTimer seconds.
/// </summary>
public class DeerWandertest : MonoBehaviour //called the 'test' to differenciate from the other version of this script, the 'test' version is the one used explicitly on-screen
{
    public float wanderRadius;
    public float wanderTimer;

    private Transform target;
    private NavMeshAgent agent;
    private float timer;
    private Vector3 newPos;


    // Use this for initialization
    void OnEnable()
    {
        agent = GetComponent<NavMeshAgent>();
        // Starting at the full timer makes the first destination be chosen on the first frame.
        timer = wanderTimer;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= wanderTimer)
        {
            newPos = RandomNavSphere(transform.position, wanderRadius, -1);
            //move in different direction after timer is up
            agent.SetDestination(newPos);
            timer = 0;
        }
    }

    /// <summary>
    /// Samples within dist of a random point inside the sphere; if sampling fails, the returned
    /// position comes from an unfilled NavMeshHit.
    /// </summary>
    public static Vector3 RandomNavSphere(Vector3 origin, float dist, int layermask)
    { //find random location around the origin, limited by dist
        Vector3 randDirection = Random.insideUnitSphere * dist + origin;

        NavMeshHit navHit;

        NavMesh.SamplePosition(randDirection, out navHit, dist, layermask); //try find position

        return navHit.position; //give new location
    }
}
