using UnityEngine;

public class PlayerBite : MonoBehaviour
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
    /// Any trigger entering the bite collider is checked; only objects carrying EnemyBasic take
    /// damage, and the player is passed along.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        EnemyBasic enemyBasic;
        collision.TryGetComponent(out enemyBasic);
        if(enemyBasic != null)
        {
            enemyBasic.TakeDamage(damage, player);
        }
    }
}
