using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Melee thrust on left click, charged throw on right-click hold; readyToAttack gates both so a
/// thrust cannot overlap a charge or another thrust.
/// </summary>
public class SpearLogic : MonoBehaviour
{
    private PlayerInventory s_PInv;
    public float range = 5f;

	//thrust/throw
	[SerializeField] private float charge;
    [SerializeField] private float chargeMax;
    [SerializeField] private float chargeRate;

    //thrust
    public float damage;
	public Transform spawn;
	public Rigidbody spearOBJ;

    private Transform playerRef;
    private Camera mainCamera;
    public GameObject spearUI;
	public Text spearCounterUI;

    private Animator anim;
    public GameObject bloodParticles;
    public GameObject dirtParticles;

    public bool readyToAttack = true;
    
	void Start()
	{
        anim = GetComponent<Animator>();
        playerRef = GameObject.Find("Player").GetComponent<Transform>();
        s_PInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        mainCamera = GameObject.Find("Camera").GetComponent<Camera>();

        spearUI = GameObject.Find("---UI---").transform.Find("SpearUI").gameObject; //spear counter display, hidden if the last spear was thrown
        spearCounterUI = spearUI.transform.Find("SpearCount").GetComponent<Text>();
        spearUI.SetActive(true);
    }

    /// <summary>
    /// Coroutine: waits for the thrust animation, raycasts from the camera, then holds a further
    /// cooldown before allowing the next attack.
    /// </summary>
    IEnumerator attackEnum() //attack enumerator, separated to allow attack cooldowns
    {
        yield return new WaitForSeconds(0.42f); //waitforsecs used to sync spear thrust to animation.

        Vector3 direction = transform.rotation * new Vector3(0, -180, 0); //needed to adjust hit effects to face towards player.
        RaycastHit hit;
        // The ray starts at the camera, not the spear, so hits follow where the player looks,
        // limited to range.
        if (Physics.Raycast(mainCamera.transform.position, mainCamera.transform.forward, out hit, range))  //if spear 'hits', spawn hit effects and deal damage
        {                                                                                               //damage etc determined by target tag by player perspective, not effect.
            if (hit.transform.CompareTag("Dirt"))
            {
                Destroy(Instantiate(dirtParticles, transform.position, Quaternion.LookRotation(direction)), 3f);
            }
            // Hit-area multipliers: head 1.6x, body 1x, leg 0.8x; with damage 10 that is 16, 10
            // and 8. A plain "Enemy" tag passes this check but matches no area, so it deals no
            // damage.
            if (hit.transform.CompareTag("Enemy") || hit.transform.CompareTag("Head") || hit.transform.CompareTag("Body") || hit.transform.CompareTag("Leg"))
            { //spawn effect then drain enemy health based on hit area
                if (hit.transform.GetComponentInParent<AnimalHealth>())
                {
                    AnimalHealth target = hit.transform.GetComponentInParent<AnimalHealth>(); //find enemy health component
                    if (hit.transform.CompareTag("Head"))
                    {
                        target.TakeDamage(damage * 1.6f);    
                        Instantiate(bloodParticles, transform.position, Quaternion.LookRotation(direction));
                    }
                    if (hit.transform.CompareTag("Body"))
                    {
                        target.TakeDamage(damage); 
                        Instantiate(bloodParticles, transform.position, Quaternion.LookRotation(direction));
                    }
                    if (hit.transform.CompareTag("Leg"))
                    {
                        target.TakeDamage(damage * 0.8f);  
                        Instantiate(bloodParticles, transform.position, Quaternion.LookRotation(direction));
                    }


                }
            }
        }
        yield return new WaitForSeconds(0.4f);
        // Cleared only after both waits, giving about 0.82 s between thrusts.
        readyToAttack = true;
    }

	// Update is called once per frame
	void Update()
	{
        spearCounterUI.text = s_PInv.spearCount.ToString(); //update current equipped count.

        // Charging stops growing once charge reaches chargeMax; the wind-up clip is replayed only
        // while charge is at most 2.
        if (Input.GetMouseButton(1) && charge < chargeMax && readyToAttack == true)  //hold right click to charge throw
        {
            charge += Time.deltaTime * chargeRate;
            if(charge <= 2f)
            {
                anim.Play("a_Spear_WindUp");
            }


        }
        if (Input.GetMouseButtonDown(0) && !Input.GetMouseButton(1) && readyToAttack == true)//attack
        {
            anim.Play("a_SpearAttack");
            readyToAttack = false;
            StartCoroutine(attackEnum());

        }
        // Also runs every frame while charge is 0, which keeps the idle animation playing whenever
        // nothing is being charged or thrust.
        if (Input.GetMouseButtonUp(1) && readyToAttack == true || charge == 0 && readyToAttack == true)//reset
        {
            charge = 0;
            anim.Play("a_SpearIdle");
        }

        // A throw becomes possible only after more than half of chargeMax; ThrowSpear then waits
        // for a left click.
        if (charge > chargeMax / 2)//ready to throw
        {
            ThrowSpear();
        }
    }

    void ThrowSpear()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Quaternion playerRotation = playerRef.rotation; //throw spear in direction player is facing
            // Impulse scales with charge, e.g. charge 6.5 gives a force of 5 along the camera's
            // forward direction.
            Instantiate(spearOBJ, spawn.position, playerRotation).AddForce
                (mainCamera.transform.forward * (charge/1.3f), ForceMode.Impulse);
            charge = 0;
            anim.Play("a_SpearIdle"); //return to idle, update spear count, destroy if this has reached 0
            // When the last spear is thrown the held weapon object is destroyed; pickups recreate
            // it from the crafting prefab.
            s_PInv.spearCount--;
            if (s_PInv.spearCount == 0)
                Destroy(gameObject);
        }
    }

    void OnDisable() //if weapon is switched, hides spearUI and resets throw power
    {
        charge = 0;
        if (spearUI != null)
            spearUI.SetActive(false);
    }
    void OnEnable() //Readds UI, guarantees readyToAttack
    {
        if (spearUI != null)
            spearUI.SetActive(true);

        if (readyToAttack == false)
            readyToAttack = true;

    }
}
