using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases the player within EnemyDistanceRun and bites within 2 units once every 2 seconds; outside
/// that range no new destination is set.
/// </summary>
public class WolfDetect : MonoBehaviour //wolf detect player instead of deer.
{
    NavMeshAgent agent;
    private PlayerStats s_PStats;

    public Transform player;
    public Animator wolfAnimator;
    public float attackTimer;
    public float damage;
    public float EnemyDistanceRun = 30f;
    public AudioSource wolfSnarl;
    public AudioSource biteSFX;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        player = GameObject.Find("Player").GetComponent<Transform>();
        s_PStats = GameObject.Find("MasterLogic").GetComponent<PlayerStats>();
        wolfAnimator = GetComponent<Animator>();
        wolfSnarl = GameObject.Find("WolfAudioSnarl").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        float distance = (player.position - transform.position).magnitude;
        if (attackTimer > 0)
        {
            attackTimer -= 1f * Time.deltaTime;
        }
        // Bites are checked before the chase range, so a bite can land regardless of the aggro
        // state.
        if (distance < 2f && attackTimer <= 0)//damage player, cooldown, reset damage timer
        {
            s_PStats.TakeDamage(damage);
            attackTimer = 2f;
            biteSFX.Play();
        }
        if (distance < EnemyDistanceRun)//wolf aggro play specific sounds/behaviours
        {
            wolfAnimator.Play("a_Wolf_Run");
            agent.SetDestination(player.transform.position);
            // Started only when not already playing, so the snarl is not restarted each frame.
            if (!wolfSnarl.isPlaying)
                wolfSnarl.Play();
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
