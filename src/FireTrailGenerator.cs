using UnityEngine;

/// <summary>
/// Drops a fire puddle every `time` seconds at its current position while it exists.
/// </summary>
public class FireTrailGenerator : MonoBehaviour
{
    public PlayerController player;
    public PassThroughDamager FireTrail;
    public float time;
    float t;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        t += Time.deltaTime;
        if(t >= time)
        {
            // Subtracting keeps the leftover time, so the interval does not drift.
            t -= time;
            PassThroughDamager firepuddle = Instantiate(FireTrail, transform.position, Quaternion.identity);
            firepuddle.player = player;
            // Puddles are reparented to the player's parent, so they stay where they were dropped.
            firepuddle.transform.parent = player.transform.parent;
        }
    }
}
