using UnityEngine;

public class RotatorScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // A -90 degree step every 0.1 s gives a stepped spin of 900 degrees per second.
        InvokeRepeating("Spin", 0.0f, 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Spin()
    {
        transform.Rotate(0f, 0f, -90f);
    }
}
