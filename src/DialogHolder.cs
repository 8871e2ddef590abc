/*
 * Keeps a dialogue box open while the player stands inside this trigger by calling ShowBox with
 * dialogue on every frame.
 */
using UnityEngine;

public class DialogHolder : MonoBehaviour
{
    public string dialogue;
    private DialogueManager dialogueManager;
    private bool isInsideTriggerArea;
    
    void Start()
    {
        dialogueManager = FindObjectOfType<DialogueManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isInsideTriggerArea){
            // This repeats each frame, so a click that closes the box only hides it until the next
            // frame while the player is still inside.
            dialogueManager.ShowBox(dialogue);
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.tag == "Player"){
            isInsideTriggerArea = true; 
        }
    }

    void OnTriggerExit2D(Collider2D other){
         if(other.gameObject.tag == "Player"){
            isInsideTriggerArea = false; 
        }
    }
}
