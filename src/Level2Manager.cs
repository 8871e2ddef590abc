/*
 * Runs a one-time event the first time the player enters this trigger: it shows a 5.5-second
 * mission message, plays the sound on its first child and activates every button in blueButton.
 */
using UnityEngine;


public class Level2Manager : MonoBehaviour
{
    public DialogueManager dialogueManager;
    public BlueButtonControll[] blueButton;

    private bool isDone = false;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "Player" && !isDone){
            // Setting isDone first makes every later entry do nothing.
            isDone = true;
            dialogueManager.ShowTimeBox("MISSION DONE. Alarm! The aliens from the engine room are missing. Find their three ID cards, get to the computers as soon as possible!", 5.5f);
           
            Transform child = gameObject.transform.GetChild(0);
            // Detached so the sound plays on its own object, which is removed after 3 seconds.
            child.parent = null;
            child.gameObject.GetComponent<AudioSource>().Play();
            Destroy(child.gameObject, 3);

            for (int i=0; i < blueButton.Length; i++){
            blueButton[i].gameObject.SetActive(true);
            }    
        }
    }
}
