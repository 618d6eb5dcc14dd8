using UnityEngine;
using UnityEngine.UIElements;

public class PlayerFollower : MonoBehaviour
{
    public PlayerController player;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (player)
        {
            // The z of -10 keeps the camera in front of the 2D scene; once the player is destroyed
            // the camera stops moving.
            transform.position = new Vector3(player.transform.position.x, player.transform.position.y, - 10);
        }
    }
}
