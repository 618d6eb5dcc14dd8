/*
 * Drives the player. FixedUpdate turns arrow or IJKL keys into a normalized velocity and rotation,
 * and the A key starts a timed bite that briefly enables a separate collider. After Start, health
 * falls through Bleed and TakeDamage and rises only through Heal and GiveExp's level-up bonus. At
 * zero or below, the object spawns a corpse remover and destroys itself. Stamina refills one point
 * at a time up to MaxStamina, and enough experience raises the level and notifies the ability
 * picker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UIElements;

public class PlayerController : MonoBehaviour
{
    Rigidbody2D rb;
    public float speed;

    public int maxHealth;
    public int health;

    public Collider2D biteCollider;

    private SpriteRenderer biteSprite;

    SpriteRenderer sr;

    public int MaxStamina;
    public int stamina;

    public int experience;
    /// <summary>
    /// Experience needed for the next level. It grows 3.5 times per level (100, then 350, then
    /// 1225), while the experience total itself is never reset.
    /// </summary>
    public int experienceMilestone = 100;
    private int level;

    /// <summary>
    /// True while doBite runs, so holding A does not start overlapping bites.
    /// </summary>
    bool isBiting;

    public UIAbilityPicker abilityPicker;

    public CorpseRemover corpseRemover;

    public List<AudioClip> walkingSounds;
    public List<AudioClip> painSound;
    public List<AudioClip> deathSound;

    public AudioClip attackSound;
    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();
        biteSprite = biteCollider.GetComponent<SpriteRenderer>();
        sr = GetComponent<SpriteRenderer>();
        biteCollider.enabled = false;
        biteSprite.enabled = false;
        health = maxHealth;
        stamina = MaxStamina;

        // Coroutines are started by name, so these strings must match the method names exactly.
        StartCoroutine("Bleed");
        StartCoroutine("RegenStamina");
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        Vector2 dir = Vector2.zero;
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.I))
        {
            dir += Vector2.up;
        }
        if (Input.GetKey(KeyCode.DownArrow)|| Input.GetKey(KeyCode.K))
        {
            dir += Vector2.down;
        }
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.J))
        {
            dir += Vector2.left;
        }
        if (Input.GetKey(KeyCode.RightArrow)|| Input.GetKey(KeyCode.L))
        {
            dir += Vector2.right;
        }
        if(dir != Vector2.zero)
        {
            dir.Normalize();
            // Vector2.Angle is unsigned (0 to 180), so the branch below negates it for downward
            // directions: straight down gives 90, which is set as -90. The cosine term adds a
            // wobble of up to 4 degrees.
            float angle = Vector2.Angle(Vector2.right, dir);
            rb.SetRotation(angle + Mathf.Cos(Time.time * 10) * 4);
            if (dir.y < 0)
            {
                rb.SetRotation(-angle + Mathf.Cos(Time.time * 10) * 4);
            }
            // Speed is scaled by the fixed step, so with speed 500 and a 0.02 s step the body
            // moves at 10 units per second. Velocity is written only while a direction is held.
            rb.velocity = dir * speed * Time.fixedDeltaTime;

            // Random.Range with ints excludes the upper bound, so this is an 8 in 256 (1 in 32)
            // chance per physics step.
            if(Random.Range(0,256) < 8)
            {
                audioSource.PlayOneShot(walkingSounds[Random.Range(0, walkingSounds.Count)], 0.5f);
            }
        }
        if (Input.GetKey(KeyCode.A))
        {
            if (!isBiting)
            {
                StartCoroutine("doBite");
            }
        }
    }

    /// <summary>
    /// The bite lasts 0.5 s. The sprite shows at once, the collider is live from 0.1 s to 0.4 s
    /// while the tint pulses, and isBiting clears only after a final 0.1 s.
    /// </summary>
    IEnumerator doBite()
    {
        audioSource.PlayOneShot(attackSound, 0.4f);
        isBiting = true;
        biteSprite.enabled = true;
        yield return new WaitForSeconds(0.1f);
        biteCollider.enabled = true;
        biteSprite.color = new Color(1f,0.5f,0.5f);
        yield return new WaitForSeconds(0.1f);
        biteSprite.color = Color.red;
        yield return new WaitForSeconds(0.1f);
        biteSprite.color = new Color(1f, 0.5f, 0.5f);
        yield return new WaitForSeconds(0.1f);
        biteCollider.enabled = false;
        biteSprite.enabled = false;
        yield return new WaitForSeconds(0.1f);
        biteSprite.color = Color.white;
        isBiting = false;
    }

    public void TakeDamage(int damage)
    {
        // Zero or negative damage is ignored, so it never heals or flashes. Damage once dead is
        // ignored too, so the player dies only once.
        if (damage <= 0 || health <= 0)
        {
            return;
        }
        health -= damage;
        StartCoroutine("Flash");
        if (health <= 0)
        {
            audioSource.PlayOneShot(deathSound[Random.Range(0, deathSound.Count)]);
            Instantiate(corpseRemover, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        else
        {
            audioSource.PlayOneShot(painSound[Random.Range(0,painSound.Count)]);
        }
    }

    private IEnumerator Flash()
    {
        sr.color = Color.red;
        yield return new WaitForSeconds(0.2f);
        sr.color = Color.white;
    }

    private IEnumerator Bleed()
    {
        while (true)
        {
            // WaitForSeconds uses scaled time, so bleeding pauses while the ability picker sets
            // timeScale to 0.
            yield return new WaitForSeconds(1f);
            health--;
            if (health <= 0)
            {
                // Death by bleeding skips the death sound that TakeDamage plays.
                Instantiate(corpseRemover, transform.position, transform.rotation);
                Destroy(gameObject);
            }
        }
    }

    private IEnumerator RegenStamina()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // Adds one point every 0.5 s, capped at MaxStamina, so refilling 10 points takes 5 s.
            stamina = System.Math.Min(MaxStamina, stamina + 1);
        }
    }

    /// <summary>
    /// Adds to the running total. At most one level is gained per call, even if the total passes
    /// several milestones.
    /// </summary>
    internal void GiveExp(int experience)
    {
        this.experience += experience;
        if (this.experience >= experienceMilestone)
        {
            level++;
            experienceMilestone = (int)(experienceMilestone * 3.5f);

            maxHealth += 10;
            // Health rises along with the maximum, so the extra 10 is not lost to the cap.
            health += 10;
            MaxStamina += 1;
            // The picker acts only on levels 1 to 3 and returns early for later levels.
            abilityPicker.InformLevelUp(level);

        }
    }

    internal void Heal(int amount)
    {
        health += amount;
        
        // Clamps to maxHealth, so 95 + 20 with a maximum of 100 gives 100. A negative amount is
        // not rejected and lowers health.
        health = System.Math.Min(maxHealth, health);
    }
}
