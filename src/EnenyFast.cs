/*
 * Fast melee enemy with the same chase-and-bite loop as the basic one. Its wobble is quicker and
 * smaller, and its bite is shorter and plays its sound at once. Damage and death come from the
 * inherited EnemyBasic.TakeDamage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnenyFast : EnemyBasic
{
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
                angle = Vector2.Angle(Vector2.right, direction);
                // The wobble is ±5 degrees at frequency 10, against ±15 at 6 in the basic enemy.
                // For targets not below, no timeOffset is added.
                rb.SetRotation(angle + (Mathf.Cos(Time.time * 10)) * 5);
                if (direction.y < 0)
                {
                    rb.SetRotation(-angle + (Mathf.Cos((Time.time + timeOffset) * 10)) * 5);
                }
                // The direction is not normalized, so speed grows with distance as in the basic
                // enemy.
                rb.velocity = direction * speed * Time.fixedDeltaTime;
            }
            if (Vector2.Distance(transform.position, player.transform.position) < attackRange)
            {
                rb.velocity = Vector2.zero;
                // doBite sets isAttacking before its first yield, so the next step skips this
                // block.
                StartCoroutine("doBite");
            }
        }
    }

    IEnumerator Flash()
    {
        sr.color = Color.red;
        yield return new WaitForSeconds(0.2f);
        sr.color = Color.white;
    }

    /// <summary>
    /// Timeline: the sound and grey telegraph at 0 s, the collider live from 0.3 s to 0.36 s, and
    /// isAttacking cleared at about 0.38 s.
    /// </summary>
    IEnumerator doBite()
    {
        isAttacking = true;
        biteSprite.enabled = true;
        biteSprite.color = Color.gray;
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
