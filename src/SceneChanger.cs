/*
 * Loads the scene named in Scene when the player touches this object, whether by trigger or by
 * collision, starting the scene's fade and waiting 2 seconds before the load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    FadeInFadeOut fade;
    public string Scene;
    void Start()
    {
        fade = FindObjectOfType<FadeInFadeOut>(); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void LoadScene(){
        SceneManager.LoadScene(Scene);
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.tag == "Player") {
            fade.FadeIn();
            // Each new contact schedules another load.
            Invoke("LoadScene", 2f);
        }
        
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.tag == "Player") {
            fade.FadeIn();
            Invoke("LoadScene", 2f);
        }
    }
}
