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

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "GameOver")
        {
            GameObject retry = Add("Retry");
            retry.AddComponent<GameOverButton>().yourButton = retry.AddComponent<Button>();
            return;
        }

        // The player comes first: PlayerStartPoint must start after it to hold its input.
        GameObject player = Add("Player", "Player");
        PlayerController controller = player.AddComponent<PlayerController>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Collider2D>();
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
        fade.timeToFade = 1;
        fade.gameObject.AddComponent<FadeController>();

        PlayerStartPoint start = Add("Start").AddComponent<PlayerStartPoint>();
        start.transform.position = new Vector3(2, 3, 0);
        start.dialogueManager = dialogue;
        start.descriptionLevel = "Deck A is burning. Find the card to door A and get off the deck in four minutes.";
        start.startDirection = new Vector2(0, -1);

        Add("Archive").AddComponent<SceneArchive>();

        DoorController door = Add("Door A").AddComponent<DoorController>();
        door.gameObject.AddComponent<Collider2D>();
        door.nameDoor = "A";
        door.message = "Door A is locked.";
        door.openSound = Add("Open sound", parent: door.gameObject).AddComponent<AudioSource>();
        door.closeSound = Add("Close sound", parent: door.gameObject).AddComponent<AudioSource>();
        controller.doors = new[] { door };

        GameObject card = Add("Card A", "CardDoor");
        card.AddComponent<Collider2D>();
        card.AddComponent<CardController>().nameCard = "A";
    }
}
