/*
 * Runs a keyed ability on a cooldown and stamina gate. Update counts the cooldown down. On a key
 * press with no cooldown left and enough stamina, it pays the cost, runs the subclass's doAbility
 * and restarts the cooldown.
 */
using UnityEngine;

public class Ability : MonoBehaviour
{
    public string abilityName;
    public PlayerController player;
    public KeyCode key;
    public float timeCost;
    public float remainingTime;
    public int staminaCost;

    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<PlayerController>();

    }

    // Update is called once per frame
    void Update()
    {
        remainingTime -= Time.deltaTime;
        // Clamping at zero lets the exact equality test below succeed once the cooldown has run
        // out.
        remainingTime = Mathf.Max(remainingTime, 0);
        if(Input.GetKeyDown(key) && remainingTime == 0 && (player.stamina >= staminaCost))
        {
            player.stamina -= staminaCost;
            doAbility();
            remainingTime = timeCost;
        }
    }

    protected virtual void doAbility()
    {

    }
}
