using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Quits on click; Application.Quit has no effect in the Editor.
/// </summary>
public class Quit : MonoBehaviour
{
    public Button yourButton;

    // Start is called before the first frame update
    void Start()
    {
        yourButton.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick(){
        Debug.Log("Quit!");
        Application.Quit();
    }
}
