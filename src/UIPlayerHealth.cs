using UnityEngine;
using TMPro;

public class UIPlayerHealth : MonoBehaviour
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
        // After the player is destroyed health reads 0.
        if (player == null)
        {
            text.SetText("0");
            return;
        }
        text.SetText(player.health.ToString());
    }
}
