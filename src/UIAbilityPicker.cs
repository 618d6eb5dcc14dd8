/*
 * Offers ability choices on level-up. Start pools the player's Ability components with any listed
 * in the inspector, InformLevelUp pauses the game and fills two buttons with distinct random
 * picks, and OnConfirmSelection hides the panel and resumes time.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAbilityPicker : MonoBehaviour
{
    public PlayerController player;
    public List<Ability> abilities;
    public AbilityButton button1;
    public AbilityButton button2;

    private List<KeyCode> keys = new List<KeyCode>();

    public GameObject header;

    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        foreach (Ability ab in player.GetComponents<Ability>())
        {
            abilities.Add(ab);
        }

        keys.Add(KeyCode.Q);
        keys.Add(KeyCode.W);
        keys.Add(KeyCode.E);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void InformLevelUp(int level)
    {
        if(level > 3)
        {
            return;
        }
        audioSource.PlayOneShot(audioSource.clip);
        header.gameObject.SetActive(true);
        button1.gameObject.SetActive(true);
        button2.gameObject.SetActive(true);
        Time.timeScale = 0;
        // Each offered ability leaves the pool whether chosen or not, so the second draw cannot
        // repeat the first and neither is offered again.
        int randomIndex = Random.Range(0,abilities.Count);
        Ability ability1 = abilities[randomIndex];
        abilities.RemoveAt(randomIndex);

        randomIndex = Random.Range(0, abilities.Count);
        Ability ability2 = abilities[randomIndex];
        abilities.RemoveAt(randomIndex);
        // Level 1 binds Q, level 2 binds W and level 3 binds E, and both options share that
        // level's key.
        button1.GetAbilityInfo(ability1, keys[level-1]);
        button2.GetAbilityInfo(ability2, keys[level - 1]);
    }

    public void OnConfirmSelection()
    {
        header.gameObject.SetActive(false);
        button1.gameObject.SetActive(false);
        button2.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

}
