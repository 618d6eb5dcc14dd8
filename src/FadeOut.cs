using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeOut : MonoBehaviour
{
    private SpriteRenderer sr;
    // Start is called before the first frame update
    void Start()
    {
        // The coroutine's first step waits, so sr is assigned before it is used.
        StartCoroutine("Fade");
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Black overlay fading in 21 steps of 0.02 s. Alpha goes from 1 to roughly 0 and is never
    /// reset.
    /// </summary>
    IEnumerator Fade()
    {
        float alpha = 1;
        for(int i = 20; i >= 0; i--)
        {
            yield return new WaitForSeconds(0.02f);
            sr.color = new Color(0, 0, 0, alpha);
            alpha -= 0.05f;
        }
    }
}
