/*
 * Owns the player's health, stamina, hunger and thirst and drives them each frame. Hunger and
 * thirst drain, the bars refresh every five seconds, and zero health shows a fade and respawns the
 * player after 7.5 seconds. Zero hunger or thirst deals damage at intervals. Other components
 * change the values directly and then call UpdateStats and UpdateStatsInv, which draw the HUD and
 * inventory bars and clamp values above their maximums. Low stamina and low hunger replay warning
 * sounds on their own cooldowns, and TakeDamage sets the timer that shows the damage indicator.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour
{
    public Transform playerRef;
    public GameObject deathFade;
    public float health;
    public float stamina;
    public float hunger;
    public float thirst;
    private float hungerOffset;
    private float thirstOffset;

    private float maxHealth = 100f;
    public float maxStamina = 100f;
    private float maxHunger = 100f;
    private float maxThirst = 100f;

    [Space]
    public Image healthBar;
    public Image staminaBar;
    public Image hungerBar;
    public Image thirstBar;

    public Slider healthBarInv;
    public Slider staminaBarInv;
    public Slider hungerBarInv;
    public Slider thirstBarInv;

    public Text healthBarTxt;
    public Text staminaBarTxt;
    public Text hungerBarTxt;
    public Text thirstBarTxt;

    [Space]
    public float staminaDrainRate = 1;
    public float hungerDrainRate = 1;
    public float thirstDrainRate = 1;

    private float updateTimer = 5f;
    private float healthTimer = 2f;
    private float deathUITimer = 7.5f;
    public float timer = 10f;
    public float timerHealth = 10f;
    public float timerHunger = 10f;

    public AudioSource staminaSound;
    public AudioSource healthSound;
    public AudioSource hungerSound;
    public GameObject damageIndicator;
    float damageIndicatorTimer;
    public bool TAKEDAMAGENOW;

    void Start()
    {
        playerRef = GameObject.Find("Player").transform;

        deathFade = GameObject.Find("DeathFade");
        deathFade.SetActive(false);
        staminaSound = GameObject.Find("StaminaDrain").GetComponent<AudioSource>();
        healthSound = GameObject.Find("HealthNoise").GetComponent<AudioSource>();
        hungerSound = GameObject.Find("HungerNoise").GetComponent<AudioSource>();

        health = maxHealth;
        stamina = maxStamina;
        hunger = maxHunger;
        thirst = maxThirst;

        UpdateStats();
        UpdateStatsInv();

        damageIndicator = GameObject.Find("DamageIndicator");
        damageIndicator.SetActive(false);
    }

    void Update()
    {
        // Setting TAKEDAMAGENOW, for example in the Inspector, runs TakeDamage(0) once, which
        // plays the hurt sound and shows the indicator without costing health.
        if (TAKEDAMAGENOW == true) 
        {
            TakeDamage(0);
            TAKEDAMAGENOW = false;
        }

        HungerManager(hungerOffset);
        ThirstManager(thirstOffset);

        // Otherwise the bars refresh only when some caller updates them, so this five-second pass
        // picks up the gradual drain.
        if (updateTimer >= 0)
        {
            updateTimer -= 1 * Time.deltaTime;
        }
        else
        {
            UpdateStats();
            UpdateStatsInv();
            updateTimer = 5f;
        }

        if (health <= 0)
        {
            if (deathUITimer > 0)
            {
                deathUITimer -= 1 * Time.deltaTime;
            }
            if (!deathFade.activeSelf)
            {
                deathFade.SetActive(true);
            }
            if (deathUITimer <= 0)
            {
                // After 7.5 seconds dead, the player is moved to a fixed spawn point with 75
                // health, thirst and hunger and full stamina. The timer is then reset for the next
                // death.
                playerRef.position = new Vector3(960, 167.5f, 1887);
                health = 75f;
                thirst = 75f;
                hunger = 75f;
                stamina = 100f;
                UpdateHealth();
                deathFade.SetActive(false);
                deathUITimer = 7.5f;
            }
        }

        // The first starvation hit lands after the initial 2 seconds. After that it deals 10
        // damage every 5 seconds while either value stays at or below zero.
        if (hunger <= 0 || thirst <= 0)
        {
            if (healthTimer > 0)
            {
                healthTimer -= 1 * Time.deltaTime;
            }
            if (healthTimer < 0)
            {
                TakeDamage(10);
                healthTimer = 5f;
                UpdateStats();
                UpdateStatsInv();
            }
        }

        if (timer > 0)
        {
            timer -= 1 * Time.deltaTime;
        }
        // While stamina is below 10 the warning replays every 5 seconds; while hunger is below 35
        // its sound replays every 10.
        if (stamina < 10 && timer <= 0)
        {
            staminaSound.Play();
            timer = 5f;
        }

        if (timerHunger > 0)
        {
            timerHunger -= 1 * Time.deltaTime;
        }
        if (hunger < 35 && timerHunger <= 0)
        {
            hungerSound.Play();
            timerHunger = 10f;
        }

        if (damageIndicatorTimer > 0)
        {
            damageIndicatorTimer -= 1 * Time.deltaTime;
            if (!damageIndicator.activeSelf)
            {
                damageIndicator.SetActive(true);
            }
            if (damageIndicatorTimer <= 0)
            {
                damageIndicator.SetActive(false);
            }
        }
    }

    public void HungerManager(float hungerOffset)
    {
        // Drain stops once the value is at or below 0, so it can end slightly negative: hunger
        // 0.01 with deltaTime 0.02 at rate 1 ends at -0.01.
        if (hunger > 0)
        {
            hunger -= 1 * Time.deltaTime * (hungerDrainRate + hungerOffset);
        }
    }

    public void ThirstManager(float thirstOffset)
    {
        if (thirst > 0)
        {
            thirst -= 1 * Time.deltaTime * (thirstDrainRate + thirstOffset);
        }
    }

    public void TakeDamage(float damage)
    {
        health -= damage;
        healthSound.Play();
        
        // Above 20 health, the indicator shows for 3 seconds through the Update countdown. At 20
        // or below it is turned on and the timer is zeroed, so the countdown never hides it; it
        // stays until UpdateHealth finds health at 20 or more.
        if (health > 20)
        {
            damageIndicatorTimer = 3f;
        }
        else if (health <= 20)
        {
            damageIndicator.SetActive(true);
            damageIndicatorTimer = 0;
        }
            UpdateStats();
            UpdateStatsInv();        
    }

    public void UpdateHealth()
    {
        if (health < 20)
        {
            damageIndicator.SetActive(true);
        }
        else if (health >= 20)
        {
            damageIndicator.SetActive(false);
        }
    }

    public void Drink(float amount)
    {
        thirst += amount;
        UpdateStats();
        UpdateStatsInv();
        if (thirst > maxThirst)
        {
            thirst = maxThirst;
        }
    }

    public void UpdateStats()
    {
        // Each fill is the value's ratio to its maximum, so health 45 gives 0.45. Values are
        // clamped to the maximum only after the fill is set, and nothing clamps them below zero.
        healthBar.fillAmount = health / maxHealth;
        staminaBar.fillAmount = stamina / maxStamina;
        hungerBar.fillAmount = hunger / maxHunger;
        thirstBar.fillAmount = thirst / maxThirst;

        if (health > maxHealth)
        {
            health = maxHealth;
        }
        if (stamina > maxStamina)
        {
            stamina = maxStamina;
        }
        if (hunger > maxHunger)
        {
            hunger = maxHunger;
        }
        if (thirst > maxThirst)
        {
            thirst = maxThirst;
        }
    }

    public void UpdateStatsInv()
    {
        healthBarInv.value = health / maxHealth;
        staminaBarInv.value = stamina / maxStamina;
        hungerBarInv.value = hunger / maxHunger;
        thirstBarInv.value = thirst / maxThirst;
        if (health > maxHealth)
        {
            health = maxHealth;
        }
        if (stamina > maxStamina)
        {
            stamina = maxStamina;
        }
        if (hunger > maxHunger)
        {
            hunger = maxHunger;
        }
        if (thirst > maxThirst)
        {
            thirst = maxThirst;
        }

        // Percentages are rounded, so health 45.6 shows as "Health: 46%".
        healthBarTxt.text = "Health: " + (Mathf.RoundToInt(health / maxHealth * 100)) + "%";
        staminaBarTxt.text = "Stamina: " + (Mathf.RoundToInt(staminaBarInv.value * 100)) + "%";
        hungerBarTxt.text = "Hunger: " + (Mathf.RoundToInt(hungerBarInv.value * 100)) + "%";
        thirstBarTxt.text = "Thirst: " + (Mathf.RoundToInt(thirstBarInv.value * 100)) + "%";
    }
}
