using UnityEngine;

/// <summary>
/// Enemy shot: flies along its facing direction for a set lifetime and damages the player on
/// contact.
/// </summary>
public class EnemyProjectile : MonoBehaviour
{
    public float speed;
    Rigidbody2D rb;
    public float time;
    public int damage;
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
        // Velocity is scaled by the fixed step, so travel speed does not depend on the frame rate.
        // With the default step of 0.02 s and speed 1, the speed is 0.8.
        rb.velocity = direction * Time.fixedDeltaTime * speed * 40;
        time -= Time.deltaTime;
        if(time <= 0)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        collision.TryGetComponent<PlayerController>(out PlayerController player);
        player?.TakeDamage(damage);
        // The shot is hidden and its collider disabled rather than destroyed; the lifetime timer
        // still removes it.
        if(destroyOnHit)
        {
            spriteRenderer.enabled = false;
            col.enabled = false;
        }
    }
}
