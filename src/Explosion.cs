using UnityEngine;

/// <summary>
/// Projectile that detonates on its first trigger contact, spawning an Explode.
/// </summary>
public class Explosion : MonoBehaviour
{
    public Explode explosion;

    public PlayerController player;
    // Destroy waits for the frame's end, so a second contact in the same step is ignored here.
    bool exploded;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (exploded)
        {
            return;
        }
        exploded = true;
        Explode exp = Instantiate(explosion, transform);
        // Reparented to the player's parent so the blast stays in place instead of following this
        // object.
        exp.transform.parent = player.transform.parent;
        exp.player = player;
        Destroy(gameObject);
    }
}
