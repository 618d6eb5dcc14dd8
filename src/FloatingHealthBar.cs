/*
 * Keeps a slider above its target, turned with it, and shows current health as a fraction of
 * maximum health.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingHealthBar : MonoBehaviour
{
    public Slider slider;
    public Transform referenceTransform;

    public void HealthBarUpdate(int curHealth, int maxHealth)
    {
        // The cast avoids integer division: 30 of 40 gives 0.75, not 0.
        slider.value = (float)curHealth / maxHealth;
    }

    private void Update()
    {
        // The bar turns with the target about z.
        transform.rotation = Quaternion.Euler(0.0f, 0.0f, referenceTransform.rotation.eulerAngles.z);
        // The bar sits 0.2 units above the target along world up.
        transform.position = referenceTransform.position + (Vector3.up * 0.2f);
    }
}
