/*
 * Builds each scene's objects in code when a scene loads: Build takes the scene and load mode as a
 * sceneLoaded handler does, and Add, Touchable and Door are the single-object helpers that Build
 * and the tests share. GameOver gets only a retry button, while any other scene name gets the same
 * level. Objects made later are handed references to ones made earlier, so the order of the steps
 * in Build matters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the scene files' part: builds the objects that a loaded scene holds and wires their public
/// fields. Every scene but GameOver is the same small level.
/// </summary>
public static class Level
{
    public static GameObject Add(string name, string tag = "Untagged", GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.parent = parent?.transform;
        return go;
    }

    // Whatever the player can touch has a collider for the contact to hand on.
    public static GameObject Touchable(string name, string tag)
    {
        GameObject go = Add(name, tag);
        go.AddComponent<Collider2D>();
        return go;
    }

    // A door with its open and close sounds as children.
    public static DoorController Door(string name)
    {
        // Doors carry no tag, so they are found by component. Door("A") gives an object named Door
        // A, with nameDoor A and the message Door A is locked.
        DoorController door = Touchable("Door " + name, "Untagged").AddComponent<DoorController>();
        door.nameDoor = name;
        door.message = "Door " + name + " is locked.";
        door.openSound = Add("Open sound", parent: door.gameObject).AddComponent<AudioSource>();
        door.closeSound = Add("Close sound", parent: door.gameObject).AddComponent<AudioSource>();
        return door;
    }

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        // GameOver gets only a Retry object whose Button is handed to GameOverButton; the return
        // skips the whole level.
        if (scene.name == "GameOver")
        {
            GameObject retry = Add("Retry");
            retry.AddComponent<GameOverButton>().yourButton = retry.AddComponent<Button>();
            return;
        }

        // The player comes first: PlayerStartPoint must start after it to hold its input.
        GameObject player = Touchable("Player", "Player");
        PlayerController controller = player.AddComponent<PlayerController>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        // The spray becomes child 0 of the player and the hidden Stuck in flames object child 1.
        // PlayerTests reads the flame state by that index, so these two Adds must keep their
        // order.
        controller.fireExtinguisher = Add("Extinguisher", parent: player).AddComponent<ParticleSystem>();
        Add("Stuck in flames", parent: player).SetActive(false);

        GameObject camera = Add("Main Camera", "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().followPlayer = player;

        DialogueManager dialogue = Add("Dialogue").AddComponent<DialogueManager>();
        dialogue.dialogueBox = Add("Dialogue box", parent: dialogue.gameObject);
        dialogue.dialogueText = dialogue.dialogueBox.AddComponent<Text>();
        dialogue.dialogueBox.SetActive(false);

        UIManager hud = Add("HUD").AddComponent<UIManager>();
        hud.ammoBar = hud.gameObject.AddComponent<Slider>();
        hud.ammoText = Add("Ammo", parent: hud.gameObject).AddComponent<Text>();
        hud.timerText = Add("Timer", parent: hud.gameObject).AddComponent<Text>();
        hud.playerController = controller;

        FadeInFadeOut fade = Add("Fade").AddComponent<FadeInFadeOut>();
        fade.canvasGroup = fade.gameObject.AddComponent<CanvasGroup>();
        // The fade runs over one second, which is why PlayerTests finds its alpha near half, half
        // a second after time runs out.
        fade.timeToFade = 1;
        fade.gameObject.AddComponent<FadeController>();

        PlayerStartPoint start = Add("Start").AddComponent<PlayerStartPoint>();
        start.transform.position = new Vector3(2, 3, 0);
        start.dialogueManager = dialogue;
        start.descriptionLevel = "Deck A is burning. Find the card to door A and get off the deck in four minutes.";
        start.startDirection = new Vector2(0, -1);

        Add("Archive").AddComponent<SceneArchive>();

        // The player's door list holds only door A, and card A names that same door.
        controller.doors = new[] { Door("A") };
        Touchable("Card A", "CardDoor").AddComponent<CardController>().nameCard = "A";
    }
}
