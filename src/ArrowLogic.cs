/*
 * Drives a fired arrow. It faces along its flight path, spawns surface particles on impact, and
 * sticks into scenery or an animal part. It damages the animal only on the first hit and can then
 * be collected back into the player's inventory. Collisions set the pickupAble and isHarmless
 * flags, which OnTriggerEnter and later collisions read.
 */
using UnityEngine;
using UnityEngine.AI;

public class ArrowLogic : MonoBehaviour
{
    private PlayerInventory s_PInv;

    private Rigidbody rb;

    public float damage;
    /// <summary>
    /// Set on any sticking impact; only after that does touching the arrow collect it.
    /// </summary>
    private bool pickupAble;
    /// <summary>
    /// Becomes true after the first contact with an animal part, even one with no AnimalHealth
    /// above it.
    /// </summary>
    private bool isHarmless;
    [SerializeField] private bool hitSomething;

    public GameObject bloodParticles;
    public GameObject dirtParticles;
    public GameObject woodParticles;
    public GameObject stoneParticles;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        s_PInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
    }

    void Update()
    {
        if(!hitSomething)
        {
            // Skipped at low speed so a near-zero velocity doesn't set the facing; it stops for
            // good once something is hit.
            if(rb.velocity.magnitude >= 2)
            {
                transform.rotation = Quaternion.LookRotation(rb.velocity);
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // The arrow's local -Y axis in world space, used as the facing of the impact particles.
        Vector3 arrowRot = transform.rotation * new Vector3(0, -180, 0);
        //Spawn Hit Effects
        if (col.collider.CompareTag("Dirt"))
        {
            Destroy(Instantiate(dirtParticles, transform.position, Quaternion.LookRotation(arrowRot)),3);
        }
        if (col.collider.CompareTag("StoneNode"))
        {
            Destroy(Instantiate(stoneParticles, transform.position, Quaternion.LookRotation(arrowRot)),3);
        }
        if (col.collider.CompareTag("Wood"))
        {
            Destroy(Instantiate(woodParticles, transform.position, Quaternion.LookRotation(arrowRot)),3);
        }

        // Head, Body and Leg tags pass this check too, so an arrow hitting an animal part is
        // frozen and made collectable before the damage branch below runs.
        if (col.collider.tag != "Player" && col.collider.tag != "Arrow" && col.collider.tag != "Enemy")
       {
            hitSomething = true;
            Stick();
            pickupAble = true;
        }

        // Hits only count while the arrow is not yet harmless.
        if ((col.collider.CompareTag("Enemy") || col.collider.CompareTag("Head") || col.collider.CompareTag("Body") || col.collider.CompareTag("Leg")) && !isHarmless)
        {

            // Set before the rigidbody is destroyed, so Update stops reading rb from here on.
            hitSomething = true;
            // Parenting keeps the arrow riding on the moving or ragdolling animal; removing the
            // rigidbody stops physics from pushing it.
            transform.parent = col.transform;
            Destroy(rb);
            if(col.gameObject.GetComponentInParent<AnimalHealth>())
            {
                AnimalHealth aH = col.collider.GetComponentInParent<AnimalHealth>();
                // Multipliers by hit zone: with damage 10, a head hit deals 30, a body hit 10 and
                // a leg hit 7.
                if (col.collider.CompareTag("Head"))
                {
                    aH.TakeDamage(damage * 3);
                    Destroy(Instantiate(bloodParticles, transform.position, Quaternion.LookRotation(arrowRot)),8);

                }
                if (col.collider.CompareTag("Body"))
                {                    
                    aH.TakeDamage(damage);
                    Destroy(Instantiate(bloodParticles, transform.position, Quaternion.LookRotation(arrowRot)),8);
                }
                if (col.collider.CompareTag("Leg"))
                {
                    aH.TakeDamage(damage * 0.7f);
                    Destroy(Instantiate(bloodParticles, transform.position, Quaternion.LookRotation(arrowRot)),8);

                }
            }
            // After the first animal hit, later contacts no longer deal damage.
            isHarmless = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (pickupAble)
        {
            if (other.CompareTag("PlayerPickUp"))
            {
                // One arrow returns to the stock, and UpdateList refreshes the inventory display.
                s_PInv.arrowAmount ++;
                s_PInv.UpdateList();

                Destroy(gameObject);
            }
        }
    }
    void Stick()
    {
        rb.constraints = RigidbodyConstraints.FreezeAll;
        pickupAble = true;
    }
}
