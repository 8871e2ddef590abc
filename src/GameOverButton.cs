using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Retries by reloading the last non GameOver scene recorded by SceneArchive.
/// </summary>
public class GameOverButton : MonoBehaviour
{
    public Button yourButton;

    // Start is called before the first frame update
    void Start()
    {
        yourButton.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick(){
        SceneManager.LoadScene(FindObjectOfType<SceneArchive>().sceneName);
    }


}
