/*
 * Owns the shared dialogue box and decides when it closes. ShowTimeBox opens it for a set number
 * of seconds, and Update hides it when that countdown ends; ShowBox opens it with no countdown,
 * and Update hides it on a left click. Other scripts read dialogActive to tell whether a box is
 * showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    public GameObject dialogueBox;
    public Text dialogueText;
    public bool dialogActive; 
    private bool dialogTimeActive;
    private float timeTotal = 2f;
    private float remainingTime;

    PlayerController playerController;
    // Start is called before the first frame update
    void Start()
    {
        playerController = FindObjectOfType<PlayerController>(); 
        remainingTime = timeTotal;
    }

    // Update is called once per frame
    void Update()
    {
        if (dialogTimeActive){
            remainingTime -= Time.deltaTime;
            
            if (remainingTime <= 0f){
                dialogueBox.SetActive(false);
                dialogActive = false;
                remainingTime = timeTotal;
                dialogTimeActive = false;
                return;
            }
        }
        else if (dialogActive && Input.GetMouseButtonDown(0)){
            dialogueBox.SetActive(false); 
            dialogActive = false;
        }
    }

    /// <summary>
    /// Leaves dialogTimeActive as it is, so if a timed box is still counting down, this text closes
    /// when that countdown ends.
    /// </summary>
    public void ShowBox(string dialogue){
        dialogActive = true;
        dialogueBox.SetActive(true);
        dialogueText.text = dialogue;
    }

    /// <summary>
    /// Restarts the countdown, so a new timed message replaces the current one and gets its full
    /// time.
    /// </summary>
    public void ShowTimeBox(string dialogue, float time){
        dialogActive = true;
        dialogueBox.SetActive(true);
        dialogueText.text = dialogue;
        dialogTimeActive = true;
        timeTotal = time;
        remainingTime = time;
    }
}
