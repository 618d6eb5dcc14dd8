using UnityEngine;

/// <summary>
/// Player shot: moves along its facing direction, damages enemies, and credits the player.
/// </summary>
public class Projectile : MonoBehaviour
{
    public float speed;
    Rigidbody2D rb;
    public float time;
    public int damage;
    public PlayerController player;
    public bool destroyOnHit = true;
    private Collider2D col;
    SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        col = GetComponent<Collider2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 direction = new Vector2(transform.right.x, transform.right.y);
        // Scaled by the fixed step, so speed does not depend on the frame rate (×40 to compensate).
        rb.velocity = direction * Time.fixedDeltaTime * speed * 40;
        time -= Time.deltaTime;
        if (time <= 0)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The player is the attacker, credited for kills.
        collision.TryGetComponent<EnemyBasic>(out EnemyBasic enemy);
        enemy?.TakeDamage(damage, player);
        // Hidden and stopped instead of destroyed; the lifetime timer destroys it later.
        if (destroyOnHit)
        {
            spriteRenderer.enabled = false;
            col.enabled = false;
            rb.velocity = Vector2.zero;
        }
    }
}
