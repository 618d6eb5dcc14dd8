using UnityEngine;
using TMPro;

public class UIPlayerExperience : MonoBehaviour
{
    public PlayerController player;
    private TMP_Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TMP_Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Once the player is destroyed the last shown experience stays on screen.
        if (player != null)
        {
            text.SetText(player.experience.ToString());
        }
    }
}
