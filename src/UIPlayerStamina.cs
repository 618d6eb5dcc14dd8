using UnityEngine;
using TMPro;

public class UIPlayerStamina : MonoBehaviour
{
    public PlayerController player;
    private TMP_Text TextMeshPro;
    // Start is called before the first frame update
    void Start()
    {
        TextMeshPro = GetComponent<TMP_Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // After the player is destroyed stamina reads 0.
        if (player == null)
        {
            TextMeshPro.SetText("0");
            return;
        }
        TextMeshPro.SetText(player.stamina.ToString());
    }
}
