using UnityEngine;
using TMPro;

public class UIPlayerExperience : MonoBehaviour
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
        // Once the player is destroyed the last shown experience stays on screen.
        if (player != null)
        {
            TextMeshPro.SetText(player.experience.ToString());
        }
    }
}
