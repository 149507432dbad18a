using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases the object named "Enemy" while it is within EnemyDistanceRun, otherwise walks.
/// </summary>
public class WolfDetectDeer : MonoBehaviour // wolf chasing after deer
{

    NavMeshAgent agent;
    public Transform deer;
    public Animator wolfAnimator;
    public float EnemyDistanceRun = 30f;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // Only the first object named "Enemy" is used, found once at start.
        deer = GameObject.Find("Enemy").GetComponent<Transform>();
        wolfAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if ((deer.position - transform.position).magnitude < EnemyDistanceRun)
        {//if deer is nearby, chase it
            wolfAnimator.Play("a_Wolf_Run");
            agent.SetDestination(deer.transform.position);
            agent.speed = 10;
            agent.acceleration = 10;
        }
        else
        {
            wolfAnimator.Play("a_Wolf_Walk");
            agent.speed = 3;
            agent.acceleration = 1;
        }
    }
}
