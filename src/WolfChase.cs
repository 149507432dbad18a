using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Always paths toward the player and bites within 2 units at most once every 2 seconds.
/// </summary>
public class WolfChase : MonoBehaviour
{
    private NavMeshAgent agent;
    public Transform player;

    private PlayerStats s_PStats;
    public float attackTimer;
    public float damage;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Transform>();
        s_PStats = GameObject.Find("MasterLogic").GetComponent<PlayerStats>();
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        float distance = (player.position - transform.position).magnitude;
        agent.SetDestination(player.transform.position);
       // The timer starts at its inspector value, so a positive start delays the first bite.
       if(attackTimer > 0)
        {
            attackTimer -= 1f * Time.deltaTime;
        }
       if(distance < 2f && attackTimer <= 0)//damage player, cooldown, reset damage timer
        {
            s_PStats.TakeDamage(damage);
            attackTimer = 2f;
        }
    }
}
