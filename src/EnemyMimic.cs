/*
 * Melee enemy whose death also spawns MimicReal at the same place and hands it the killing player.
 * It declares its own Start, Update, FixedUpdate, Flash and doBite. Unlike EnemyBasic, it
 * normalizes the chase direction and bites with the AudioSource's own clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyMimic : EnemyBasic
{
    public EnemyBasic MimicReal;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        audioSource = GetComponent<AudioSource>();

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
        healthBar.HealthBarUpdate(health, maxHealth);
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }

    void FixedUpdate()
    {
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
                // Normalizing makes speed constant at any distance: speed 50 × 0.02 s = 1 unit/s.
                direction.Normalize();
                angle = Vector2.Angle(Vector2.right, direction);
                // For targets not below, this wobble has no timeOffset added.
                rb.SetRotation(angle + (Mathf.Cos(Time.time * 6)) * 15);
                if (direction.y < 0)
                {
                    rb.SetRotation(-angle + (Mathf.Cos((Time.time + timeOffset) * 6)) * 15);
                }
                rb.velocity = direction * speed * Time.fixedDeltaTime;
            }
            if (Vector2.Distance(transform.position, player.transform.position) < attackRange)
            {
                rb.velocity = Vector2.zero;
                StartCoroutine("doBite");
            }
        }
    }


    /// <summary>
    /// TakeDamage is virtual, so projectiles and damage zones that hold an EnemyBasic reach this
    /// override. It ignores non-positive damage and any hit after death.
    /// </summary>
    public override void TakeDamage(int damage, PlayerController player)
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
            player.Heal(maxHealth / 25);
            Instantiate(corpseRemover, transform.position, transform.rotation);
            EnemyBasic mimic = Instantiate(MimicReal, transform.position, transform.rotation);
            // The spawned enemy gets the same player, since EnemyBasic movement does nothing
            // without one.
            mimic.player = player;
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
    /// Same timing as the EnemyBasic bite: the collider is live from 0.7 s to 0.76 s, and
    /// isAttacking clears at about 0.78 s.
    /// </summary>
    IEnumerator doBite()
    {
        isAttacking = true;
        biteSprite.enabled = true;
        biteSprite.color = Color.gray;
        yield return new WaitForSeconds(0.4f);
        audioSource.PlayOneShot(audioSource.clip);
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
