/*
 * Ranged enemy that chases like the melee one. Inside attackRange it stops and fires a projectile
 * along its own rotation whenever the fire cooldown has run out. The cooldown counts down in every
 * physics step, even before a player is set.
 */
using UnityEngine;

public class EnemyRanged : EnemyBasic
{
    public EnemyProjectile projectile;
    public float fireDelay;
    private float curFireDelay;
    void Start()
    {
        // No bite objects are touched here, so biteSprite and biteCollider may stay unset for this
        // type.
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        audioSource = GetComponent<AudioSource>();

        isAttacking = false;
        health = maxHealth;
        rb.AddForce(Vector2.down);
        timeOffset = Random.Range(0f, 1f);
        curFireDelay = fireDelay;
    }

    // Update is called once per frame
    void Update()
    {
        healthBar.HealthBarUpdate(health, maxHealth);
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }


    void FixedUpdate()
    {
        // The 0.01 s margin in the test below still lets a shot fire when float subtraction leaves
        // a tiny remainder above zero.
        curFireDelay = Mathf.Max(0, curFireDelay - Time.fixedDeltaTime);
        if (!player)
        {
            return;
        }
        if (!isAttacking)
        {
            float angle = 0;
            if (Vector2.Distance(transform.position, player.transform.position) < agroRange)
            {
                Vector2 direction = player.transform.position - transform.position;
                angle = Vector2.Angle(Vector2.right, direction);
                rb.SetRotation(angle + Mathf.Cos(((Time.time) * 6)) * 15);
                if (direction.y < 0)
                {
                    rb.SetRotation(-angle + (Mathf.Cos((Time.time + timeOffset) * 6)) * 15);
                }
                rb.velocity = direction * speed * Time.fixedDeltaTime;
            }
            if (Vector2.Distance(transform.position, player.transform.position) < attackRange)
            {
                rb.velocity = Vector2.zero;
                if (curFireDelay <= 0.01f)
                {
                    // The projectile takes the enemy's rotation, so it flies toward the player,
                    // off by at most the 15 degree wobble.
                    Instantiate(projectile, transform.position, transform.rotation);
                    curFireDelay = fireDelay;
                }
            }
        }
    }
}
