/*
 * Melee enemy that chases the player within agroRange and turns toward it with a wobble. Within
 * attackRange it starts a timed bite, and isAttacking holds it still until the bite ends.
 * TakeDamage lowers health and flashes red. On death it rewards the attacking player, leaves a
 * corpse and destroys itself. player must be set from outside, because FixedUpdate does nothing
 * while it is unset.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class EnemyBasic : MonoBehaviour
{
    public PlayerController player;
    protected Rigidbody2D rb;
    protected SpriteRenderer sr;
    public float speed;
    public float agroRange;
    public float attackRange = 0.1f;

    public int maxHealth;
    public int health;
    public SpriteRenderer biteSprite;
    public Collider2D biteCollider;
    protected bool isAttacking;

    public CorpseRemover corpseRemover;

    protected AudioSource audioSource;
    public AudioClip whiff;
    /// <summary>
    /// A random phase for each enemy, so the wobbles of several enemies do not line up.
    /// </summary>
    protected float timeOffset;

    public int experience = 10;
    public FloatingHealthBar healthBar;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        audioSource = GetComponent<AudioSource>();
        
        // The bite visual and hitbox stay off until doBite turns them on.
        biteSprite.enabled = false;
        biteCollider.enabled = false;

        isAttacking = false;
        health = maxHealth;
        rb.AddForce(Vector2.down);
        timeOffset = Random.Range(0f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        // The bar refreshes every frame. The health check also removes the enemy whenever health
        // is at or below zero, by any path.
        healthBar.HealthBarUpdate(health, maxHealth);
        if(health <= 0)
        {
            Destroy(gameObject);
        }
    }


    void FixedUpdate()
    {
        if(!player)
        {
            return;
        }
        if(!isAttacking)
        {
            float angle = 0;
            if (Vector2.Distance(transform.position, player.transform.position) < agroRange)
            {
                Vector2 direction = player.transform.position - transform.position;
                // Vector2.Angle gives an unsigned 0 to 180, so for a target below (direction.y <
                // 0) the angle is negated. The cosine term adds a wobble of up to ±15 degrees: at
                // angle 90 the rotation swings between 75 and 105.
                angle = Vector2.Angle(Vector2.right, direction);
                rb.SetRotation(angle + Mathf.Cos(((Time.time + timeOffset) * 6)) * 15);
                if (direction.y < 0)
                {
                    rb.SetRotation(-angle + (Mathf.Cos((Time.time + timeOffset) * 6)) * 15);
                }
                // direction is not normalized, so speed grows with distance. At 2 units, speed 50
                // and a 0.02 s step, velocity is 2 × 50 × 0.02 = 2 units/s.
                rb.velocity = direction * speed * Time.fixedDeltaTime;
            }
            if (Vector2.Distance(transform.position, player.transform.position) < attackRange)
            {
                rb.velocity = Vector2.zero;
                // StartCoroutine runs doBite up to its first yield at once, so isAttacking is
                // already set at the next step and no second bite starts.
                StartCoroutine("doBite");
            }
        }
    }

    /// <summary>
    /// Damage of zero or below is ignored, so it can never heal. Damage once dead is ignored too,
    /// so a second hit in the same frame gives no second reward.
    /// </summary>
    public virtual void TakeDamage(int damage, PlayerController player)
    {
        if (damage <= 0 || health <= 0)
        {
            return;
        }
        health -= damage;

        StartCoroutine("Flash");
        if (health <= 0)
        {
            player.GiveExp(experience);
            // Integer division: maxHealth 100 heals 4, and any maxHealth under 25 heals 0.
            player.Heal(maxHealth / 25);
            Instantiate(corpseRemover, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }

    IEnumerator Flash()
    {
        sr.color = Color.red;
        yield return new WaitForSeconds(0.2f);
        sr.color = Color.white;
    }

    /// <summary>
    /// Timeline: a 0.4 s grey telegraph, the sound, 0.3 s more, then the collider is live from 0.7
    /// s to 0.76 s while the sprite flickers. isAttacking clears at about 0.78 s.
    /// </summary>
    IEnumerator doBite()
    {
        isAttacking = true;
        biteSprite.enabled = true;
        biteSprite.color = Color.gray;
        yield return new WaitForSeconds(0.4f);
        audioSource.PlayOneShot(whiff);
        yield return new WaitForSeconds(0.3f);
        biteCollider.enabled = true;
        biteSprite.color = new Color(1, 0.5f, 0.5f);
        yield return new WaitForSeconds(0.02f);
        biteSprite.color = Color.red;
        yield return new WaitForSeconds(0.02f);
        biteSprite.color = new Color(1, 0.5f, 0.5f);
        yield return new WaitForSeconds(0.02f);
        biteCollider.enabled = false;
        biteSprite.enabled = false;
        yield return new WaitForSeconds(0.02f);
        biteSprite.color = Color.white;
        isAttacking = false;
    }
}
