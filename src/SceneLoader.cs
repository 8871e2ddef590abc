using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene by name, as an entry point for UI events.
/// </summary>
public class SceneLoader : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LoadScene(string sceneName){
        // Application.LoadLevel is the old API; SceneManager.LoadScene is the current way to do
        // this.
        Application.LoadLevel(sceneName);
    }
    
}
