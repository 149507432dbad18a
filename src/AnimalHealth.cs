/*
 * Tracks an animal's health, turns it into a ragdoll corpse when health runs out, and later breaks
 * the corpse into pickup drops. Weapons call TakeDamage while the animal lives and CorpseChopUp
 * once it is dead. Die switches off the Animator, the NavMeshAgent and whichever movement scripts
 * Start cached, then sets dead, which CorpseChopUp requires. Start must run before the first hit,
 * since Die uses the objectives reference it finds.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

public class AnimalHealth : MonoBehaviour
{
    private ObjectivesLogic s_objectives;
    public float maxHealth;
    public float health;
    /// <summary>
    /// Set once in Die. It stops death handling from repeating and unlocks corpse chopping.
    /// </summary>
    private bool dead;
    public GameObject drop;
    public int dropAmount;
    public AudioSource animalDeathNoise;
    public GameObject animalPoofEffect;

    public bool wolfHasEyes;
    private GameObject wolfEyes;

    [Space]
    [Tooltip("This only applies to DEER, since they can be further chopped up")]
    public int corpseHealth;

    [Space]
    private NavMeshAgent _navMeshAgent;
    private DeerFleeing _deerFleeing;
    private DeerWandertest _deerWandertest;
    private WolfChase _wolfChase;
    private WolfDetect _wolfDetect;

    /// <summary>
    /// Kinematic bodies follow the animation; turning that off in Die lets the child rigidbodies
    /// fall as a ragdoll.
    /// </summary>
    private void SetKinematic(bool newValue)
    {
        Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in bodies)
        {
            rb.isKinematic = newValue;
        }
    }

    void Start()
    {
        SetKinematic(true);
        health = maxHealth;
        s_objectives = GameObject.Find("UILogic").GetComponent<ObjectivesLogic>();

        if (GetComponent<NavMeshAgent>() != null) { _navMeshAgent = GetComponent<NavMeshAgent>(); }
        if (GetComponent<DeerFleeing>() != null) { _deerFleeing = GetComponent<DeerFleeing>(); }
        if (GetComponent<DeerWandertest>() != null) { _deerWandertest = GetComponent<DeerWandertest>(); }
        if (GetComponent<WolfChase>() != null) { _wolfChase = GetComponent<WolfChase>(); }
        if (GetComponent<WolfDetect>() != null) { _wolfDetect = GetComponent<WolfDetect>(); }
        // A fixed child-index path into the model's hierarchy; a prefab whose children are ordered
        // differently will throw or pick the wrong object.
        if (wolfHasEyes) { wolfEyes = gameObject.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(0).GetChild(0).GetChild(0).gameObject; }
    }

    /// <summary>
    /// Damage keeps subtracting after death, but Die ignores the repeat calls, so hits on a corpse
    /// only push health further negative.
    /// </summary>
    public void TakeDamage(float damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Die();
        }
    }

    void Die()
    {
        if (!dead)
        {
            // Counted once per animal, on the first call only.
            s_objectives.deerKillCount++;
            SetKinematic(false);
            GetComponent<Animator>().enabled = false;
            if (_navMeshAgent != null) { _navMeshAgent.enabled = false; }
            if (_deerFleeing != null) { _deerFleeing.enabled = false; }
            if (_deerWandertest != null) { _deerWandertest.enabled = false; }
            if (_wolfChase != null) { _wolfChase.enabled = false; }
            if (_wolfDetect != null) { _wolfDetect.enabled = false; }
            dead = true;
            animalDeathNoise.Play();
            if (wolfEyes != null) { wolfEyes.SetActive(false); }
        }
    }

    public void CorpseChopUp()
    {
        // A corpse with no drop prefab can't be chopped at all.
        if (dead && drop != null)
        {
            // Each chop removes one point; with corpseHealth 3, the third chop spawns the drops
            // and destroys the animal.
            corpseHealth = corpseHealth - 1;

            if (corpseHealth <= 0)
            {
                // Spawns dropAmount copies; zero or less spawns none, but the corpse is still
                // removed.
                for (int i = dropAmount; i > 0; i--)
                {
                    GameObject drops = Instantiate(drop, transform.position, Quaternion.identity);
                    // Each drop is nudged by a small random integer offset and lifted above the
                    // corpse.
                    drops.transform.position += new Vector3(UnityEngine.Random.Range(-1, 1), UnityEngine.Random.Range(1, 2), UnityEngine.Random.Range(-1, 1));
                }

                GameObject poof = Instantiate(animalPoofEffect, transform.position, Quaternion.identity);
                // The effect is removed after three seconds on its own, while the animal is
                // destroyed right away.
                Destroy(poof, 3);
                Destroy(gameObject);
            }
        }
    }
}
