using UnityEngine;
using TMPro;

public class UIPlayerStamina : MonoBehaviour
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
        // After the player is destroyed stamina reads 0.
        if (player == null)
        {
            text.SetText("0");
            return;
        }
        text.SetText(player.stamina.ToString());
    }
}
