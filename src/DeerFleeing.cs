using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Deer walks normally but runs directly away from the player while within EnemyDistanceRun.
/// </summary>
public class DeerFleeing : MonoBehaviour
{
    NavMeshAgent _agent;
    public GameObject Player;
    public Animator deerAnimator;
    public float EnemyDistanceRun = 15f;
	// Start is called before the first frame update
	void Start()
    {
        // find fucntionality and speed dependent on the player being nearby.
        _agent = GetComponent<NavMeshAgent>();
        Player = GameObject.Find("Player");
        deerAnimator = GetComponent<Animator>();

    }

	// Update is called once per frame
	void Update()
	{
        //fleeing player
        if (Vector3.Distance(transform.position, Player.transform.position) < EnemyDistanceRun)
        {
            deerAnimator.Play("a_Deer_Run");
            //inverts direction from player, allows for fleeing when player is nearby.
            Vector3 dirToPlayer = transform.position - Player.transform.position;
            // Target is one player-distance further on the far side, e.g. player 10 units away
            // gives a point 10 units further away.
            Vector3 newPos = transform.position + dirToPlayer;
            _agent.SetDestination(newPos);
            //faster run speed when player is nearby
            _agent.speed = 10;
            _agent.acceleration = 10;
        }
        else //slow walk speeds when player is not nearby.
        {

            deerAnimator.Play("a_Deer_walk");
            _agent.speed = 3;
            _agent.acceleration = 1;
        }
    }
}
