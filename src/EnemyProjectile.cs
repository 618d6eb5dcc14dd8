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
        Vector2 spd = new Vector2(transform.right.x, transform.right.y);
        // Velocity is scaled by the frame's deltaTime, so travel speed depends on the frame rate.
        // At 60 fps with speed 1, the speed is about 0.67.
        rb.velocity = spd * Time.deltaTime * speed * 40;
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
