using UnityEngine;

public class Spinner : MonoBehaviour
{
    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // A single torque impulse at start; any further spin depends on the Rigidbody2D's drag.
        rb.AddTorque(2000);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
