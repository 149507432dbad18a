/*
 * Runs a magazine-fed hitscan weapon whose ammunition state is the inventory's rifleClip and
 * rifleAmmoAmount. Each frame it shows the clip and reserve counts, fires on Fire1 when a round is
 * loaded and reloads on R. Firing and reloading each run a coroutine that clears readyToShoot and
 * blocks weapon switching on the shared weapon list until its wait ends, so the two never overlap.
 * Shoot casts a camera ray, pushes rigidbodies, deals multiplied damage to animals and spawns
 * particles by surface tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RifleLogic : MonoBehaviour
{
    public int damage = 2;
    public float impactForce = 10f;
    public float fireRate = 1f;
    public float range = 4f;

    private PlayerInventory playerInv;
    private weaponChange s_weaponChange;
    private MasterReferencer masterRef;

    public Camera fpsCam;
    public Animator anim;
    private bool readyToShoot = true;

    public LayerMask ignLayer;

    public Text uiRifleMax;
    public Text uiRifleClip;

    public AudioSource gunShot;
    public AudioSource rifleBolt;

    public GameObject bloodParticles;
    public GameObject dirtParticles;
    public GameObject woodParticles;
    public GameObject stoneParticles;

    void Start()
    {
        anim = GetComponent<Animator>();
        fpsCam = GameObject.Find("Camera").GetComponent<Camera>();
        playerInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        s_weaponChange = GameObject.Find("WeaponList").GetComponent<weaponChange>();
        // The ammo text fields are taken from the scene's referencer object, so they replace any
        // set in the Inspector.
        masterRef = GameObject.Find("Referencer").GetComponent<MasterReferencer>();
        uiRifleMax = masterRef.rifleMaxAmmo.GetComponent<Text>();
        uiRifleClip = masterRef.rifleClipcount.GetComponent<Text>();
        gunShot = GameObject.Find("RifleShootSFX").GetComponent<AudioSource>();
        rifleBolt = GameObject.Find("RifleCockSFX").GetComponent<AudioSource>();
        if (gunShot == null)
        {
            Debug.LogError("No audio reference to gunShot");
        }
        if (rifleBolt == null)
        {
            Debug.LogError("No audio reference to rifleBolt");
        }
    }

    // Reset the position to proper one
    private void OnDisable()
    {
        // OnEnable applies the same pose, so the rifle starts and ends each use at its rest
        // position whatever the animations left it at.
        transform.localPosition = new Vector3(-0.0044f, -1.186f, 0.068f);
        transform.localRotation = Quaternion.Euler(0f, 2.257f, 0f);
    }

    IEnumerator Reload()
    {
        s_weaponChange.switchBlocked = true;
        readyToShoot = false;
        anim.Play("a_Rifle_Reload");
        yield return new WaitForSeconds(4.5f);
        // Rounds move one at a time until the clip holds 6 or the reserve is empty. Clip 2 with
        // reserve 3 gives clip 5 and reserve 0; clip 2 with reserve 10 gives clip 6 and reserve 6.
        // The counts are read after the 4.5 s wait, so ammo picked up during the wait is included.
        for (int i = playerInv.rifleClip; i < 6 && playerInv.rifleAmmoAmount > 0; i++)
        {
            playerInv.rifleAmmoAmount -= 1;
            playerInv.rifleClip += 1;
        }
        readyToShoot = true;
        s_weaponChange.switchBlocked = false;
    }

    void Update()
    {
        uiRifleMax.text = playerInv.rifleAmmoAmount.ToString();
        uiRifleClip.text = playerInv.rifleClip.ToString();
        if (Input.GetButton("Fire1") && readyToShoot == true && playerInv.rifleClip > 0) 
        {
            // readyToShoot is cleared before the coroutine starts so the following frames cannot
            // fire again; the coroutine restores it after 2.4 s.
            readyToShoot = false;
            StartCoroutine(ShootingLogic());
            gunShot.Play();
                
        }
        // A reload needs room in the clip, ammo in reserve, and no shot or reload already running.
        if (Input.GetKeyDown(KeyCode.R) && playerInv.rifleClip < 6 && playerInv.rifleAmmoAmount > 0 && readyToShoot == true)
        {
            StartCoroutine(Reload());
        }
    }

    IEnumerator ShootingLogic()
    {
        s_weaponChange.switchBlocked = true;
        // The ray is cast on the frame of firing, before the animation plays, and the round is
        // spent at once.
        Shoot();
        anim.Play("a_Rifle_Shoot");
        playerInv.rifleClip -= 1;
        yield return new WaitForSeconds(2.4f);
        s_weaponChange.switchBlocked = false;
        readyToShoot = true;                       
    }

    public void PlayRifleCock()
    {
        rifleBolt.Play();
    }

    void Shoot() // Raycast Logic for shooting
    {
        RaycastHit hit;
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range, ~ignLayer))
        {
            if (hit.rigidbody != null)
            {
                hit.rigidbody.AddForce(-hit.normal * impactForce);
            }
            // if the raycast hits the "Enemy"-tag OR animals tag, do NullRef check
            if (hit.transform.CompareTag("Enemy") || hit.transform.CompareTag("Head") || hit.transform.CompareTag("Body") || hit.transform.CompareTag("Leg"))
            {
                // if the GameObject that was hit has an AnimalHealth component, do damage too it
                if (hit.transform.GetComponentInParent<AnimalHealth>())
                {
                    AnimalHealth animalHealth = hit.transform.GetComponentInParent<AnimalHealth>();
                    // when such a tag is hit, do the corpse chop up and also apply the bonus damage multiplier
                    if (hit.transform.CompareTag("Head"))
                    {
                        animalHealth.CorpseChopUp();
                        // These are the pickaxe's multipliers: with damage 2, a head hit deals 15
                        // and a body or leg hit deals 10. Rifle hits play no harvest sound, and
                        // their blood lasts 8 s.
                        animalHealth.TakeDamage(damage * 7.5f);
                        GameObject bloodGO = Instantiate(bloodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                        Destroy(bloodGO, 8f);
                    }
                    if (hit.transform.CompareTag("Body"))
                    {
                        animalHealth.CorpseChopUp();
                        animalHealth.TakeDamage(damage * 5);
                        GameObject bloodGO = Instantiate(bloodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                        Destroy(bloodGO, 8f);
                    }
                    if (hit.transform.CompareTag("Leg"))
                    {
                        animalHealth.CorpseChopUp();
                        animalHealth.TakeDamage(damage * 5f);
                        GameObject bloodGO = Instantiate(bloodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                        Destroy(bloodGO, 8f);
                    }

                }

            }
            if (hit.transform.CompareTag("Wood"))
            {
                GameObject woodGO = Instantiate(woodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(woodGO, 3f);
            }
            if (hit.transform.CompareTag("Dirt"))
            {
                GameObject dirtGO = Instantiate(dirtParticles, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(dirtGO, 3f);
            }
            // StoneNode-tagged hits only spawn particles; the rifle does no damage to stone nodes.
            if (hit.transform.CompareTag("StoneNode"))
            {
                GameObject stoneGO = Instantiate(stoneParticles, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(stoneGO, 3f);
            }
        }    
    }

    private void OnEnable()
    {
        transform.localPosition = new Vector3(-0.0044f, -1.186f, 0.068f);
        transform.localRotation = Quaternion.Euler(0f, 2.257f, 0f);
    }
}
