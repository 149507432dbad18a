/*
 * Makes a deer flee from the object named Player, found once in Start. Within EnemyDistanceRun it
 * runs fast toward a point directly away from the player; otherwise it plays the idle clip at low
 * speed and acceleration.
 */
using UnityEngine;
using UnityEngine.AI;

public class DeerFleeingIdle : MonoBehaviour
{
    NavMeshAgent _agent;
    public GameObject Player;
    public Animator deerAnimator;
    public float EnemyDistanceRun = 15f;
    // Start is called before the first frame update
    void Start()
    {
        _agent = GetComponent<NavMeshAgent>();
        Player = GameObject.Find("Player");
        deerAnimator = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, Player.transform.position) < EnemyDistanceRun)
        {
            deerAnimator.Play("a_Deer_Run");
            Vector3 dirToPlayer = transform.position - Player.transform.position;
            // The target mirrors the player across the deer: with the deer at (0,0,0) and the
            // player at (5,0,0) it is (-5,0,0).
            Vector3 newPos = transform.position + dirToPlayer;
            _agent.SetDestination(newPos);
            _agent.speed = 10;
            _agent.acceleration = 10;
        }
        else
        {
            // No new destination is set, so the agent keeps its last target.
            deerAnimator.Play("a_Deer_Idle");
            _agent.speed = 3;
            _agent.acceleration = 1;
        }
    }
}
