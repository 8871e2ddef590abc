using UnityEngine;
using UnityEngine.SceneManagement;

// The engine keeps one world, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the stand-in as the example does: scenes are built by Level, frames run at 50 fps.
/// </summary>
public static class Play
{
    public const float Dt = 0.02f;

    static Play()
    {
        SceneManager.sceneLoaded += Level.Build;
    }

    /// <summary>
    /// Loads a scene and runs its first frame.
    /// </summary>
    public static PlayerController Load(string scene = "Level1")
    {
        Input.SetMouseButton(false);
        SceneManager.LoadScene(scene);
        Host.RunFrame(Dt);
        Host.RunFrame(Dt);
        return Object.FindObjectOfType<PlayerController>();
    }

    /// <summary>
    /// Loads a level and waits for the start box to let go of the player.
    /// </summary>
    public static PlayerController Ready()
    {
        PlayerController player = Load();
        Run(2.6f);
        return player;
    }

    public static void Run(float seconds)
    {
        for (int i = Mathf.RoundToInt(seconds / Dt); i > 0; i--) Host.RunFrame(Dt);
    }

    public static void Hold(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.SetMouseButton(true);
    }

    public static void Click()
    {
        Input.SetMouseButton(true);
        Host.RunFrame(Dt);
        Input.SetMouseButton(false);
    }

    /// <summary>
    /// What the physics engine would report when the player's trigger meets another's.
    /// </summary>
    public static void Touch(Component toucher, GameObject touched) =>
        toucher.gameObject.SendMessage("OnTriggerEnter2D", touched.GetComponent<Collider2D>());

    public static DialogueManager Dialogue => Object.FindObjectOfType<DialogueManager>();

    public static void IdCard(PlayerController player, string message)
    {
        GameObject card = Level.Touchable("ID card", "Card");
        card.AddComponent<CardController>().message = message;
        Touch(player, card);
        Host.RunFrame(Dt);
    }
}
