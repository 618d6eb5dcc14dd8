using UnityEngine;

/// <summary>
/// Hitbox that damages the player once on each trigger entry.
/// </summary>
public class EnemyAttack : MonoBehaviour
{
    public int damage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Non-player colliders leave player null, and the null-conditional call skips them.
        collision.TryGetComponent<PlayerController>(out PlayerController player);
        player?.TakeDamage(damage);
    }
}
