/*
 * Drives a UI card for one ability. GetAbilityInfo must run first to store the ability and key and
 * fill the three labels. UnlockAbility then enables that ability, binds the stored key to it and
 * hands it to the display for Q, W or E.
 */
using TMPro;
using UnityEngine;

public class AbilityButton : MonoBehaviour
{
    public TMP_Text abilityName;
    public TMP_Text cost;
    public TMP_Text cooldown;
    private Ability ability;
    private KeyCode key;
    public UIAbilityDisplay abilityDisplayQ;
    public UIAbilityDisplay abilityDisplayW;
    public UIAbilityDisplay abilityDisplayE;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GetAbilityInfo(Ability ability, KeyCode key)
    {
        // UnlockAbility reads this field, so calling it before GetAbilityInfo dereferences a null
        // ability.
        this.ability = ability;
        this.key = key;
        abilityName.text = ability.abilityName;
        cost.text = "Stamina: " + ability.staminaCost;
        cooldown.text = "Cooldown: " + ability.timeCost;
    }

    public void UnlockAbility()
    {
        // A disabled component gets no Update calls, so the ability reads no key presses until
        // this line runs.
        ability.enabled = true;
        ability.key = key;
        // Any key other than Q, W or E still binds the ability but updates no display.
        switch (key)
        {
            case KeyCode.Q:
                abilityDisplayQ.ability = ability;
                break;
            case KeyCode.W:
                abilityDisplayW.ability = ability;
                break;
            case KeyCode.E:
                abilityDisplayE.ability = ability;
                break;
        }
    }
}
