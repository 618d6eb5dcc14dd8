using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A blast that damages both enemies and the player on entry, fades, and is gone after 0.6 s.
/// </summary>
public class Explode : MonoBehaviour
{
    SpriteRenderer sr;
    public int damage;
    public PlayerController player;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        StartCoroutine("Fade");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The player is the one credited for kills.
        collision.TryGetComponent<EnemyBasic>(out EnemyBasic enemy);
        enemy?.TakeDamage(damage, player);
        collision.TryGetComponent<PlayerController>(out PlayerController hitPlayer);
        // The blast also hurts the player who cast it.
        hitPlayer?.TakeDamage(damage);
    }


    IEnumerator Fade()
    {
        yield return new WaitForSeconds(0.15f);
        sr.color = Color.red;
        yield return new WaitForSeconds(0.15f);
        sr.color = new Color32(255, 155, 2, 128);
        yield return new WaitForSeconds(0.15f);
        sr.color = new Color(0, 0, 0, 0);
        yield return new WaitForSeconds(0.15f);
        Destroy(gameObject);
    }
}
