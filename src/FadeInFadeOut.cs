/*
 * Moves a CanvasGroup's alpha toward 1 while fadeIn is set and toward 0 while fadeOut is set, and
 * clears each flag once its end is reached.
 */
using UnityEngine;

public class FadeInFadeOut : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public bool fadeIn;
    public bool fadeOut;
    public float timeToFade;

    // Update is called once per frame
    void Update()
    {
        if (fadeIn){
            if(canvasGroup.alpha < 1){
                // timeToFade is a rate per second, not a duration: with 0.5, a full fade takes
                // about 2 seconds.
                canvasGroup.alpha += timeToFade * Time.deltaTime;

                if (canvasGroup.alpha >= 1){
                    fadeIn = false;
                }
            }
        }
        if (fadeOut){
            if(canvasGroup.alpha >= 0){
                canvasGroup.alpha -= timeToFade * Time.deltaTime;

                if (canvasGroup.alpha == 0){
                    fadeOut = false;
                }
            }
        }
    }

    public void FadeIn(){
        fadeIn = true;
    }

    public void FadeOut(){
        fadeOut = true;
    }
}
