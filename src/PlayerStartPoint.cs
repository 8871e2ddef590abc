/*
 * Sets up the player at the start of a level: it moves the player and camera to this point, sets
 * the starting facing and shows descriptionLevel for 2.5 seconds. PlayerController ignores spray
 * input while isMoving is false, and Update sets isMoving back to true once DialogueManager
 * reports no active dialogue.
 */
using UnityEngine;

public class PlayerStartPoint : MonoBehaviour
{
    private PlayerController playerController;
    private CameraController cameraController;

    public DialogueManager dialogueManager;

    public string descriptionLevel;

    private bool showingDialogueBox;
    public Vector2 startDirection; 
    // Start is called before the first frame update
    void Start()
    {
        
        playerController = FindObjectOfType<PlayerController>();
        playerController.transform.position = transform.position;
        playerController.isMoving = false;
        playerController.animMoveX = startDirection.x;
        playerController.animMoveY = startDirection.y;

        cameraController = FindObjectOfType<CameraController>();
        // Jumps the camera straight to the point and keeps its z, so it doesn't glide here from
        // its old position.
        cameraController.transform.position = new Vector3(transform.position.x , transform.position.y, cameraController.transform.position.z);

        dialogueManager.ShowTimeBox(descriptionLevel, 2.5f);
        showingDialogueBox = true;
    }

    // Update is called once per frame
    void Update()
    {
        // showingDialogueBox is never cleared, so every later frame with no active dialogue sets
        // isMoving again.
        if (showingDialogueBox && !dialogueManager.dialogActive){
            playerController.isMoving = true;
        }
    }
}
