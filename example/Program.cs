// The start: does the engine's part for one level. Scenes are built by Level; this runs the
// frames, plays the mouse and the physics engine's contact, and prints what a player would see.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

const int fps = 60;
bool over = false;
SceneManager.sceneLoaded += Level.Build;
SceneManager.sceneLoaded += (scene, mode) =>
{
    Debug.Log("Scene loaded: " + scene.name);
    over = scene.name == "GameOver";
};
SceneManager.LoadScene("Level1");
Host.RunFrame(1f / fps);

string shown = null;
for (int frame = 1; !over; frame++)
{
    PlayerController player = Object.FindObjectOfType<PlayerController>();
    // Once the start box has closed, the spray is aimed up and right from second 5 to second 9.
    Input.mousePosition = new Vector3(700, 450, 0);
    Input.SetMouseButton(frame >= 5 * fps && frame < 9 * fps);
    if (frame == 10 * fps)
    {
        CardController card = Object.FindObjectOfType<CardController>();
        player.gameObject.SendMessage("OnTriggerEnter2D", card.GetComponent<Collider2D>());
    }
    Host.RunFrame(1f / fps);

    Text dialogue = Object.FindObjectOfType<DialogueManager>()?.dialogueText;
    if (dialogue != null && dialogue.text != shown)
    {
        shown = dialogue.text;
        Debug.Log("Dialogue: " + shown);
    }
    if (frame % fps == 0 && !over)
    {
        UIManager hud = Object.FindObjectOfType<UIManager>();
        Vector3 p = player.transform.position, c = Camera.main.transform.position;
        Debug.Log($"{hud.timerText.text}  {hud.ammoText.text}  player ({p.x:0.00}, {p.y:0.00})  camera ({c.x:0.00}, {c.y:0.00})"
            + (Object.FindObjectOfType<DoorController>() == null ? "  door A open" : ""));
    }
}
