using UnityEngine;

public class PassThroughDamager : MonoBehaviour
{
    public PlayerController player;
    public int damage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Damages every frame while an enemy overlaps it, so damage scales with the overlap time and
    /// the physics rate.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        collision.TryGetComponent<EnemyBasic>(out EnemyBasic enemy);
        enemy?.TakeDamage(damage, player);
    }
}
