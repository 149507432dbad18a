using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A thrown spear: aligns to its flight path, damages animals once, sticks where it lands and can
/// then be collected.
/// </summary>
public class SpearThrowable : MonoBehaviour
{
    private PlayerInventory s_PInv;
    private CraftingLogic s_craftL;
    Rigidbody rb;
    public float damage; //hit boxes vary
    private bool isHarmless; //once spear hits target, unable to deal more damage
    [SerializeField] private bool hitSomething;
    public GameObject bloodParticles;
	public GameObject dirtParticles;
    public bool pickupAble; //disallows spear from being picked up as soon as it is thrown - player would immediately pick it up upon throwing. instead, delay pickup till spear has landed.
    public bool isColliding;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        s_PInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        s_craftL = GameObject.Find("MasterLogic").GetComponent<CraftingLogic>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!hitSomething) //spear looks towards angular velocity until it has landed
        {
            // Below speed 2 the velocity direction is unreliable, so the last rotation is kept.
            if (rb.velocity.magnitude >= 2f) 
            {
                transform.rotation = Quaternion.LookRotation(rb.velocity);
            }
        }
    }

    private void OnCollisionEnter(Collision col) //spear has hit something
    {
        Vector3 direction = transform.rotation * new Vector3(0, -180, 0);


        if (col.collider.tag != "Enemy") //disallow pickup before hitting a target, stick to anything if the target is not an enemy, stop physics if enemy
        {
            pickupAble = true;
            // Player and Arrow contacts still allow pickup but do not freeze the spear.
            if (col.collider.tag != "Player" && col.collider.tag != "Arrow")
            {
                Stick();
            }
        }
        if((col.collider.CompareTag("Enemy") || col.collider.CompareTag("Head") || col.collider.CompareTag("Body")
            || col.collider.CompareTag("Leg")) && isHarmless == false)          //damaging an enemy, dealing damage based on hit area
                                                        //stop physics and parent to enemy to make it appear stuck in whatever it has hit
        {
            hitSomething = true;
            transform.parent = col.transform;
            // After this the rigidbody is gone, so Stick must not run later on this spear.
            Destroy(rb);

            if (col.gameObject.GetComponentInParent<AnimalHealth>())
            {
                AnimalHealth target = col.collider.GetComponentInParent<AnimalHealth>();
                if (col.collider.CompareTag("Head"))
                {
                    // Thrown multipliers are higher than the thrust: head 3x, body 1.4x, leg 0.8x.
                    target.TakeDamage(damage * 3); 
                    Instantiate(bloodParticles, transform.position, Quaternion.LookRotation(direction));
                }
                if (col.collider.CompareTag("Body"))
                {
                    target.TakeDamage(damage * 1.4f); 
                    Instantiate(bloodParticles, transform.position, Quaternion.LookRotation(direction));
                }
                if (col.collider.CompareTag("Leg"))
                {
                    target.TakeDamage(damage * 0.8f);  
                    Instantiate(bloodParticles, transform.position, Quaternion.LookRotation(direction));
                }

                    
            }
            isHarmless = true;
        }
        if (col.collider.CompareTag("Dirt")) //if the spear has hit a tree or stone node, show hit effect
        {
            Destroy(Instantiate(dirtParticles, transform.position, Quaternion.LookRotation(direction)), 3f);
        }
    }
    private void OnTriggerEnter(Collider other)//pickup logic
    {
        if (pickupAble == true)
        {
            // isColliding blocks a second trigger in the same frame from adding a second spear
            // before Destroy takes effect.
            if (isColliding == true) //ensures that only one spear pick up gets added at once.
                return;
            else if (other.CompareTag("PlayerPickUp") && s_PInv.spearCount < 3)
            {
                s_PInv.UpdateList(); //either give first spear pickup, or increase count
                // With no spears held the equipped weapon was destroyed on the last throw, so a
                // fresh one is built and placed under the weapon list.
                if (s_PInv.spearCount <= 0) //spawn equippable prefab in clone form
                {
                    GameObject spearEquippable = Instantiate(s_craftL.spear, s_craftL.playerRef.position, Quaternion.identity);
                    spearEquippable.transform.SetParent(s_craftL.weaponListRef);
                    spearEquippable.transform.localPosition = new Vector3(-0.004394531f, -1.185989f, 0.068115234f);
                    spearEquippable.transform.localRotation = Quaternion.Euler(0f, 2.257f, 0f);
                }
                s_PInv.spearCount++;
                Destroy(gameObject);
            }
            isColliding = true;
            StartCoroutine(Reset());
        }
    }

    /// <summary>
    /// Clears the pickup guard at the end of the frame.
    /// </summary>
    IEnumerator Reset()
    {
        yield return new WaitForEndOfFrame();
        isColliding = false;
    }

    private void Stick() //spear remains in place on collision
    {
        rb.constraints = RigidbodyConstraints.FreezeAll;
    }
}
