/*
 * Makes a deer run from the first object named Wolf, found once in Start. Within EnemyDistanceRun
 * it heads fast to the point mirrored away from the wolf; otherwise it walks slowly.
 */
using UnityEngine;
using UnityEngine.AI;

public class DeerWolfFlee : MonoBehaviour
{
    public float EnemyDistanceRun = 15f;
    private NavMeshAgent _agent;
    public Animator deerAnimator;
    public GameObject Wolf;


    // Start is called before the first frame update
    void Start()
    {
        _agent = GetComponent<NavMeshAgent>();
        Wolf = GameObject.Find("Wolf");
        deerAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, Wolf.transform.position) < EnemyDistanceRun)
        {
            deerAnimator.Play("a_Deer_Run");
            Vector3 dirToWolf = transform.position - Wolf.transform.position;
            // With the deer at (2,0,0) and the wolf at (0,0,0), the target is (4,0,0), always as
            // far beyond the deer as the wolf is.
            Vector3 newPos = transform.position + dirToWolf;
            _agent.SetDestination(newPos);
            _agent.speed = 10;
            _agent.acceleration = 10;
        }
        else
        {
            // The destination is left unchanged, so after escaping the deer keeps moving toward
            // its last flee point at walking speed.
            deerAnimator.Play("a_Deer_walk");
            _agent.speed = 3;
            _agent.acceleration = 1;
        }
    }
}
