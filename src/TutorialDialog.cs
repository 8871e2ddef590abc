/*
 * Shows message for 2.5 seconds each time the player enters this trigger.
 */
using UnityEngine;

public class TutorialDialog : MonoBehaviour
{
    private DialogueManager dialogueManager;

    public string message;
    void Start()
    {
        dialogueManager = FindObjectOfType<DialogueManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player"){
            dialogueManager.ShowTimeBox(message, 2.5f);
        }
    }
}
