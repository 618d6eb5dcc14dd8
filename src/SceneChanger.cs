using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public string scene;
    // Start is called before the first frame update
    void Start()
    {
        // Loads the named scene after 5 seconds.
        Invoke("ChangeScene", 5);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void ChangeScene()
    {
        SceneManager.LoadScene(scene);
    }
}
