/*
 * Handles the equipped axe. Holding fire starts a swing animation at most fireRate times per
 * second, and Shoot casts a ray from the camera to apply the blow. A ray hit can chop a tree with
 * one of three random chop sounds, spawn surface particles and push a rigidbody. It can also
 * damage a living animal or chop up its corpse. Update never calls Shoot, and Shoot relies on the
 * camera and sound manager found in Start.
 */
using UnityEngine;

public class AxeLogic : MonoBehaviour
{
    public Camera fpsCam;
    public Animator anim;
    public int damage = 2;
    public float impactForce = 10f;

    public float fireRate = 1f;
    public float range = 4f;
    /// <summary>
    /// The Time.time after which the next swing may start.
    /// </summary>
    private float nextTimeToFire;

    public LayerMask ignLayer;

    private SoundManager sfxMan;
    public GameObject WoodChopSFX;

    public GameObject bloodParticles;
    public GameObject woodParticles;
    public GameObject stoneParticles;
    public GameObject dirtParticles;

    public AudioSource animalHarvestSound;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        fpsCam = GameObject.Find("Camera").GetComponent<Camera>();
        sfxMan = GameObject.Find("MasterLogic").GetComponent<SoundManager>();
    }

    /// <summary>
    /// Restores the held rest pose, so an animation cut off by disabling doesn't leave the axe
    /// displaced when it returns.
    /// </summary>
    void OnDisable()
    {
        this.transform.localPosition = new Vector3(0, -1.112f, 0.06f);
        this.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetButton("Fire1") && Time.time >= nextTimeToFire)
        {
            // With fireRate 1 a swing may start each second, with 2 every half second; fireRate 0
            // makes the delay infinite, so no further swing starts.
            nextTimeToFire = Time.time + 1f / fireRate;
            anim.Play("a_AxeSwing");
        }
    }

    void Shoot()
    {
        RaycastHit hit;
        // ~ignLayer inverts the mask, so the ray tests every layer except those in ignLayer, out
        // to range units.
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range, ~ignLayer))
        {
            // The TreeLogic is searched upward, so hitting any child collider of a tree counts as
            // hitting the tree.
            TreeLogic trLog = hit.transform.GetComponentInParent<TreeLogic>();
            if (trLog != null)
            {
                trLog.TakeDamage(damage);
                GameObject wCSFX = Instantiate(WoodChopSFX, hit.point, Quaternion.identity);
                Destroy(Instantiate(woodParticles, hit.point, Quaternion.LookRotation(hit.normal)), 3);
                // Integer Range excludes the upper bound, giving 0, 1 or 2 to pick one of the
                // three clips.
                int randomInt = UnityEngine.Random.Range(0, 3);
                
                // The spawned object's AudioSource plays the chosen clip, and the object is
                // removed two seconds later.
                AudioSource sfxDealer = wCSFX.GetComponent<AudioSource>();
                if (randomInt == 0)
                { 
                    sfxDealer.clip = sfxMan.woodChopSFX0;
                    sfxDealer.Play();
                    Destroy(wCSFX, 2);
                }
                if (randomInt == 1)
                {
                    sfxDealer.clip = sfxMan.woodChopSFX1;
                    sfxDealer.Play();
                    Destroy(wCSFX, 2);
                }
                if (randomInt == 2)
                {
                    sfxDealer.clip = sfxMan.woodChopSFX2;
                    sfxDealer.Play();
                    Destroy(wCSFX, 2);
                }
            }
            if (hit.transform.CompareTag("StoneNode"))
            {
                Destroy(Instantiate(stoneParticles, hit.point, Quaternion.LookRotation(hit.normal)), 3);
            }
            if (hit.transform.CompareTag("Dirt"))
            {
                Destroy(Instantiate(dirtParticles, hit.point, Quaternion.LookRotation(hit.normal)), 3);
            }
            if (hit.rigidbody != null)
            {
                // Pushes the body away from the swing, into the surface that was hit.
                hit.rigidbody.AddForce(-hit.normal * impactForce);
            }

            if (hit.transform.CompareTag("Enemy") || hit.transform.CompareTag("Head") || hit.transform.CompareTag("Body") || hit.transform.CompareTag("Leg"))
            {
                if(hit.transform.GetComponentInParent<AnimalHealth>())
                {
                    AnimalHealth aH = hit.transform.GetComponentInParent<AnimalHealth>();
                    // CorpseChopUp runs before TakeDamage. On a living animal it does nothing, so
                    // the killing blow never also counts as a chop; only later blows on the corpse
                    // reduce corpseHealth.
                    if (hit.transform.CompareTag("Head"))
                    {
                        aH.CorpseChopUp();
                        // With damage 2, a head blow deals 15 and a body or leg blow deals 10.
                        aH.TakeDamage(damage * 7.5f);
                        Instantiate(bloodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                        animalHarvestSound.Play();
                    }
                    if (hit.transform.CompareTag("Body"))
                    {
                        aH.CorpseChopUp();
                        aH.TakeDamage(damage * 5);
                        Instantiate(bloodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                        animalHarvestSound.Play();
                    }
                    if (hit.transform.CompareTag("Leg"))
                    {
                        aH.CorpseChopUp();
                        aH.TakeDamage(damage * 5);
                        Instantiate(bloodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                        animalHarvestSound.Play();
                    }
                }
            }
        }
    }
}
