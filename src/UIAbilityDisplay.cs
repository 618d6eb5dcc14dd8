using UnityEngine;
using UnityEngine.UIElements;
using TMPro;

public class UIAbilityDisplay : MonoBehaviour
{
    public Ability ability;
    public TMP_Text cooldown;
    public TMP_Text cost;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // With no ability assigned both labels show a dash.
        if (!ability)
        {
            cost.text = "-";
            cooldown.text = "-";
            return;
        }
        cost.text = ability.staminaCost.ToString();
        // Remaining cooldown shown with one decimal.
        cooldown.text = ability.remainingTime.ToString("N1");

    }
}
