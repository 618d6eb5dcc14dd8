/*
 * Fades the attached sprite in four steps once Start runs, then destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CorpseRemover : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        StartCoroutine("FadeOut");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator FadeOut()
    {
        // Each step waits 1.5 s, so alpha goes 0.4, 0.3, 0.2 and 0.1, and the object is destroyed
        // 6 s after Start. The colour is white, so the texture colours stay as they are.
        yield return new WaitForSeconds(1.5f);
        spriteRenderer.color = new Color(1, 1, 1, 0.4f);
        yield return new WaitForSeconds(1.5f);
        spriteRenderer.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(1.5f);
        spriteRenderer.color = new Color(1, 1, 1, 0.2f);
        yield return new WaitForSeconds(1.5f);
        spriteRenderer.color = new Color(1, 1, 1, 0.1f);
        Destroy(gameObject);
    }


    void DeleteThis()
    {
        
    }
}
