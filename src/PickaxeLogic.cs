/*
 * Drives a melee tool with two parts: a timed swing and a ray hit. Holding Fire1 while no swing is
 * running starts a coroutine that blocks weapon switching, plays the swing animation and unblocks
 * after one second. Shoot casts a ray from the camera and applies what it hits: stone nodes take
 * damage, surfaces get particles by tag, rigidbodies are pushed and animals take multiplied
 * damage. The readyToAttack flag and the switchBlocked flag on the shared weapon list keep swings
 * from overlapping and from being cut short by a weapon change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PickaxeLogic : MonoBehaviour
{
    private weaponChange s_weaponChange;
    public int damage = 2;
    public float impactForce = 10f;
    public float fireRate = 1f;
    public float nextTimeToFire;
    public float range = 4f;

    public GameObject stoneBreakSFX;
    public Camera fpsCam;
    public Animator anim;

    public bool readyToAttack = true;

    public LayerMask ignLayer;

    public GameObject bloodParticles;
    public GameObject stoneParticles;
    public GameObject dirtParticles;
    public GameObject woodParticles;
    public AudioSource pickaxeSound;

    public AudioSource animalHarvestSound;

    void Start()
    {
        // References are found by scene object name, so renaming "Camera", "WeaponList" or
        // "StoneSoundEffect" makes the chained GetComponent calls throw a NullReferenceException
        // here.
        anim = GetComponent<Animator>();
        fpsCam = GameObject.Find("Camera").GetComponent<Camera>();
        s_weaponChange = GameObject.Find("WeaponList").GetComponent<weaponChange>();
        stoneBreakSFX = GameObject.Find("StoneSoundEffect");
    }

    void OnDisable()
    {
        // Puts the model back in its rest pose whenever it is switched away, so it always
        // reappears there whatever the swing animation left it at.
        transform.localPosition = new Vector3(0, -1.112f, 0.06f);
        transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
    }

    void Update()
    {
        // GetButton is true on every frame the button is held, so holding Fire1 chains swings: a
        // new one starts as soon as readyToAttack returns to true, about once per second.
        if (Input.GetButton("Fire1") && readyToAttack == true)
        {
            StartCoroutine(DontLetPlayerSwitch());
        }
    }

    void Shoot()
    {
        RaycastHit hit;
        // ~ignLayer inverts the mask, so the ray hits every layer except those set in ignLayer,
        // out to range units.
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range, ~ignLayer))
        {
            // Only a StoneNodeLogic on the exact transform that was hit counts; one on a parent
            // object is not found.
            StoneNodeLogic rockNode = hit.transform.GetComponent<StoneNodeLogic>();
            if (rockNode != null)
            {
                rockNode.TakeDamage(damage);
                GameObject impactGO = Instantiate(stoneParticles, hit.point, Quaternion.LookRotation(hit.normal));
                pickaxeSound.Play();
                Destroy(impactGO, 3f);
                // The shared sound object is moved to the hit point before playing so its audio
                // comes from the impact.
                stoneBreakSFX.transform.position = hit.point;
                stoneBreakSFX.GetComponent<AudioSource>().Play();
            }
            if (hit.transform.CompareTag("Dirt"))
            {
                GameObject dirtGO = Instantiate(dirtParticles, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(dirtGO, 3f);
            }
            if (hit.transform.CompareTag("Wood"))
            {
                GameObject woodGO = Instantiate(woodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(woodGO, 3f);
            }
            if (hit.rigidbody != null)
            {
                // The push runs along the inverse of the surface normal, into the surface that was
                // hit.
                hit.rigidbody.AddForce(-hit.normal * impactForce);
            }
            if (hit.transform.CompareTag("Enemy") || hit.transform.CompareTag("Head") || hit.transform.CompareTag("Body") || hit.transform.CompareTag("Leg"))
            {
                // An Enemy-tagged hit with an AnimalHealth parent passes this check but matches
                // none of the three branches below, so it takes no damage.
                if (hit.transform.GetComponentInParent<AnimalHealth>())
                {
                    AnimalHealth animalHealth = hit.transform.GetComponentInParent<AnimalHealth>();
                    // when such a tag is hit, do the corpse chop up and also apply the bonus damage multiplier
                    if (hit.transform.CompareTag("Head"))
                    {
                        animalHealth.CorpseChopUp();
                        // With damage 2, a head hit deals 15 and a body or leg hit deals 10.
                        animalHealth.TakeDamage(damage * 7.5f);
                        GameObject bloodGO = Instantiate(bloodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                        Destroy(bloodGO, 5f);
                        animalHarvestSound.Play();
                    }
                    if (hit.transform.CompareTag("Body"))
                    {
                        animalHealth.CorpseChopUp();
                        animalHealth.TakeDamage(damage * 5);
                        GameObject bloodGO = Instantiate(bloodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                        Destroy(bloodGO, 5f);
                        animalHarvestSound.Play();
                    }
                    if (hit.transform.CompareTag("Leg"))
                    {
                        animalHealth.CorpseChopUp();
                        animalHealth.TakeDamage(damage * 5f);
                        GameObject bloodGO = Instantiate(bloodParticles, hit.point, Quaternion.LookRotation(hit.normal));
                        Destroy(bloodGO, 5f);
                        animalHarvestSound.Play();
                    }

                }

            }
        }
    }

    IEnumerator DontLetPlayerSwitch()
    {
        // telling that start the anim
        readyToAttack = false;
        // telling the switchscript that it cannot swap atm
        s_weaponChange.switchBlocked = true;
        anim.Play("a_Pickaxe_Swing");
        // waiting the amount of anim's length
        yield return new WaitForSeconds(1f);
        // switchscript doesnt need anymore to be blocked so let it swap
        s_weaponChange.switchBlocked = false;
        // restoring possibility to fire when yield is finished
        readyToAttack = true;
    }


}
