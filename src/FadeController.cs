/*
 * Starts a fade-out on the scene's FadeInFadeOut when the scene begins.
 */
using UnityEngine;

public class FadeController : MonoBehaviour
{
    
    FadeInFadeOut fade;
    void Start()
    {
        fade = FindObjectOfType<FadeInFadeOut>();
        fade.FadeOut();

    }

   
}
