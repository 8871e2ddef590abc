/*
 * Implements a timed button that removes a door for timeTotal seconds and then brings it back.
 * changeSettings opens the door; Update counts down while isPressed and, at zero, reactivates the
 * door, plays its close sound and turns the button red again.
 */
using UnityEngine;

public class BlueButtonControll : MonoBehaviour
{
    
    public string doorName;
    public string message;
    public bool isPressed;
    public float timeTotal;
    private float currentTime;

    public DoorController door;

    private GameObject abortedChild;
    void Start()
    {
        currentTime = timeTotal;
    }

    // Update is called once per frame
    void Update()
    {
        if (isPressed){
            currentTime -= Time.deltaTime;
            // Example: with timeTotal 5, the door stays inactive for about 5 seconds after the
            // press.
            if (currentTime <= 0){
                isPressed = false;
                door.gameObject.SetActive(true);
                door.closeSound.Play();
                currentTime = timeTotal;
                changeColorToUnpressed();
            }
        }
    }

    public void changeColorToPressed(){
        gameObject.GetComponent<SpriteRenderer>().color = Color.green;
    }
    public void changeColorToUnpressed(){
        gameObject.GetComponent<SpriteRenderer>().color = Color.red;
    }

    private void adoption(){
        abortedChild.transform.parent = door.transform;
    }

    /// <summary>
    /// The door's open-sound object is detached before the door is deactivated so the sound keeps
    /// playing, and adoption puts it back under the door two seconds later.
    /// </summary>
    public void changeSettings(){
        isPressed = true;
        changeColorToPressed();
        abortedChild = door.openSound.gameObject;
        door.openSound.Play();
        abortedChild.transform.parent = null; 
        door.gameObject.SetActive(false);
        Invoke("adoption", 2f);
    }
}
