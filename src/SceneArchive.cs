using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Survives scene loads to remember the last gameplay scene so GameOver can offer a retry.
/// </summary>
public class SceneArchive : MonoBehaviour
{
    public string sceneName;
    public static bool created = false;
    void Start()
    {
        // GameOver is never recorded, so a retry always returns to the level that was lost.
        if (SceneManager.GetActiveScene().name != "GameOver") {
            sceneName = SceneManager.GetActiveScene().name;
            
        }
        // created is shared by every copy, so only the first archive is kept and each later copy
        // destroys itself.
        if (created == false){
            DontDestroyOnLoad(gameObject);
            created = true;
        } else {
            Destroy(gameObject);
        }

    }

    // Update is called once per frame
    void Update()
    {
         // Removing before adding keeps exactly one subscription even though this runs every
         // frame.
         SceneManager.sceneLoaded -= OnSceneLoaded;
         SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode){
        if (scene.name != "GameOver") {
            sceneName = scene.name;
        }
    }
}
