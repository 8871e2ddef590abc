using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads levelToLoad as soon as the left mouse button is held down.
/// </summary>
public class MouseCatcher : MonoBehaviour
{
    public string levelToLoad;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0)){
            SceneManager.LoadScene(levelToLoad);
    }
    }
}
