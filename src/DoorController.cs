/*
 * Holds a door's name, message and open and close sounds for the button and card scripts, and
 * shows the door's message for 2 seconds whenever the player bumps into it.
 */
using UnityEngine;

public class DoorController : MonoBehaviour
{
    public AudioSource openSound;
    public AudioSource closeSound;
    public string nameDoor;
    public string message;
    DialogueManager dialogueManager;
    public bool isOpen;

    void Start()
    {
        dialogueManager = FindObjectOfType<DialogueManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision){
    if (collision.gameObject.tag == "Player"){
            dialogueManager.ShowTimeBox(message, 2f); 
        } 
    }
}
