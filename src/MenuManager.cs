/*
 * Menu button handlers: Play, About and LoadMenu load scenes by name, and Quit plays a sound and
 * waits before closing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    AudioSource audioSource;
    /// <summary>
    /// Index 0 is the sound for About and LoadMenu, and index 1 the quit sound, so the list needs
    /// at least two clips.
    /// </summary>
    public List<AudioClip> clip;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void Play()
    {
        SceneManager.LoadScene("MainScene");
    }

    public void About()
    {
        audioSource.PlayOneShot(clip[0]);
        SceneManager.LoadScene("AboutScene");
    }

    public void LoadMenu()
    {
        audioSource.PlayOneShot(clip[0]);
        SceneManager.LoadScene("MainMenu");
    }

    public void Quit()
    {
        StartCoroutine("Exit");
    }

    /// <summary>
    /// The 0.5 s wait gives clip[1] time to play before Application.Quit.
    /// </summary>
    IEnumerator Exit()
    {
        audioSource.PlayOneShot(clip[1]);
        yield return new WaitForSeconds(0.5f);
        Application.Quit();
    }
}
