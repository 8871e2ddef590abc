/*
 * Drives the game's behaviours through whole frames and asserts what a player would see: fires,
 * aliens, dialogue boxes, scene changes, the alarm and the airlock pull. Each test starts from a
 * loaded or ready scene, builds its objects with Level.Add and lets a frame pass so they can
 * initialise. Only then does it fire Unity messages such as OnParticleCollision or OnTriggerExit2D
 * by hand. Timings are bracketed by running just under and just over the expected moment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
    [Fact]
    public void EachParticleShrinksAFireAndThe51stPutsItOut()
    {
        PlayerController player = Play.Load();
        GameObject fire = Level.Add("Fire");
        fire.AddComponent<FireBehavior>();
        AudioSource hiss = Level.Add("Hiss", parent: fire).AddComponent<AudioSource>();
        // Fifty hits are expected to leave the fire at half its scale and still alive; the frame
        // after lets any pending change take effect.
        for (int i = 0; i < 50; i++) fire.SendMessage("OnParticleCollision", player.fireExtinguisher.gameObject);
        Host.RunFrame(Play.Dt);
        Assert.Equal(0.5f, fire.transform.localScale.x, 4);
        // Unity's overloaded == reports a destroyed object as null, which is how the next check
        // sees the fire go out.
        Assert.False(fire == null);

        fire.SendMessage("OnParticleCollision", player.fireExtinguisher.gameObject);
        Host.RunFrame(Play.Dt);
        Assert.True(fire == null);
        // The hiss is a child of the fire, so it is checked after its parent is gone.
        Assert.True(hiss.isPlaying);
    }

    [Fact]
    public void AnAlienWalksWaitsFreezesAfter30HitsAndThaws()
    {
        PlayerController player = Play.Load();
        AlienMovement alien = Alien();
        Rigidbody2D body = alien.GetComponent<Rigidbody2D>();
        Material material = alien.GetComponent<Renderer>().material;
        Host.RunFrame(Play.Dt);
        // Summing the absolute components equals the speed only when the walk runs along a single
        // axis: speed 2 gives 2 + 0.
        Assert.Equal(2f, Mathf.Abs(body.velocity.x) + Mathf.Abs(body.velocity.y));

        // Twenty-nine hits must leave the alien moving, so the thirtieth alone triggers the
        // freeze.
        for (int i = 0; i < 29; i++) alien.gameObject.SendMessage("OnParticleCollision", player.fireExtinguisher.gameObject);
        Assert.True(alien.moveEnable);
        alien.gameObject.SendMessage("OnParticleCollision", player.fireExtinguisher.gameObject);
        Assert.False(alien.moveEnable);
        Assert.Equal(Color.blue, material.GetColor("_Color"));
        Assert.True(alien.GetComponent<AudioSource>().isPlaying);
        // The freeze is expected to last between 4.9 and 5.1 seconds, bracketed by this run and
        // the next.
        Play.Run(4.9f);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.True(alien.isWalking);

        Play.Run(0.2f);
        Assert.True(alien.moveEnable);
        Assert.Equal(Color.white, material.GetColor("_Color"));
        Assert.Equal(2f, Mathf.Abs(body.velocity.x) + Mathf.Abs(body.velocity.y));
        // With walkTime 1, one more second after thawing ends the walk and the alien stands still.
        Play.Run(1f);
        Assert.False(alien.isWalking);
        Assert.Equal(Vector2.zero, body.velocity);
    }

    [Fact]
    public void AnAlienStopsWalkingAtTheEdgeOfItsArea()
    {
        // The way is drawn at random, so enough aliens that every way is walked.
        Play.Load();
        Collider2D area = Level.Touchable("Walk area", "Untagged").GetComponent<Collider2D>();
        // walkTime 10 cannot end a walk within 0.1 seconds, so any stop here has to come from the
        // area check.
        AlienMovement[] aliens = new AlienMovement[40];
        for (int i = 0; i < aliens.Length; i++)
        {
            aliens[i] = Alien();
            aliens[i].walkTime = 10;
            aliens[i].walkArea = area;
        }
        Play.Run(0.1f);
        Assert.All(aliens, alien => Assert.False(alien.isWalking));
    }

    [Fact]
    public void AHeldBoxClosesOnAClickATimedBoxOnlyOnItsTime()
    {
        Play.Ready();
        Play.Dialogue.ShowBox("Held");
        // A second with no click proves the held box does not close on its own.
        Play.Run(1f);
        Assert.True(Play.Dialogue.dialogActive);
        Play.Click();
        Assert.False(Play.Dialogue.dialogActive);

        Play.Dialogue.ShowTimeBox("Timed", 1f);
        // The click is ignored by a timed box, which closes only after its one second.
        Play.Click();
        Assert.True(Play.Dialogue.dialogActive);
        Play.Run(1f);
        Assert.False(Play.Dialogue.dialogActive);
    }

    [Fact]
    public void DialogHolderShowsWhileInsideTutorialOnEachEntryAndADoorOnABump()
    {
        PlayerController player = Play.Ready();
        Collider2D body = player.GetComponent<Collider2D>();
        DialogHolder holder = Level.Add("Sign").AddComponent<DialogHolder>();
        holder.dialogue = "Keep out of the flames.";
        Host.RunFrame(Play.Dt);
        // Touching alone is not enough for the sign; the click while inside opens it.
        Play.Touch(holder, player.gameObject);
        Play.Click();
        Assert.True(Play.Dialogue.dialogActive);
        Assert.Equal("Keep out of the flames.", Play.Dialogue.dialogueText.text);
        // After leaving the trigger, the next click closes the box instead of reopening it.
        holder.gameObject.SendMessage("OnTriggerExit2D", body);
        Play.Click();
        Assert.False(Play.Dialogue.dialogActive);

        TutorialDialog tutorial = Level.Add("Tutorial").AddComponent<TutorialDialog>();
        tutorial.message = "Aim away from where you want to go.";
        Host.RunFrame(Play.Dt);
        // Two passes show the tutorial is shown again on every entry, not only the first, and
        // stays up between 2.4 and 2.6 seconds.
        for (int entry = 0; entry < 2; entry++)
        {
            Play.Touch(tutorial, player.gameObject);
            Play.Run(2.4f);
            Assert.Equal("Aim away from where you want to go.", Play.Dialogue.dialogueText.text);
            Assert.True(Play.Dialogue.dialogActive);
            Play.Run(0.2f);
            Assert.False(Play.Dialogue.dialogActive);
        }

        DoorController door = Object.FindObjectOfType<DoorController>();
        // The door is the one already in the loaded scene, and the bump is sent as a collision
        // built from the player's collider.
        door.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(body));
        // The locked message is expected to stay up between 1.9 and 2.1 seconds after the bump.
        Play.Run(1.9f);
        Assert.Equal("Door A is locked.", Play.Dialogue.dialogueText.text);
        Assert.True(Play.Dialogue.dialogActive);
        Play.Run(0.2f);
        Assert.False(Play.Dialogue.dialogActive);
    }

    [Fact]
    public void ASceneChangerFadesInAndLoadsItsSceneTwoSecondsAfterContact()
    {
        PlayerController player = Play.Ready();
        SceneChanger exit = Level.Add("Exit").AddComponent<SceneChanger>();
        exit.Scene = "Level2";
        Host.RunFrame(Play.Dt);
        Play.Touch(exit, player.gameObject);
        Play.Run(1.9f);
        // Just before two seconds the fade is mostly opaque but the old scene is still active.
        Assert.True(Object.FindObjectOfType<CanvasGroup>().alpha > 0.8f);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Play.Run(0.2f);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheTitleClickSceneLoaderAndQuitButtonDoWhatTheySay()
    {
        Play.Load("Title");
        Level.Add("Title").AddComponent<MouseCatcher>().levelToLoad = "Level1";
        Host.RunFrame(Play.Dt);
        Play.Click();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);

        Button play = Level.Add("Play").AddComponent<Button>();
        SceneLoader loader = play.gameObject.AddComponent<SceneLoader>();
        play.onClick.AddListener(() => loader.LoadScene("Level2"));
        play.onClick.Invoke();
        Host.RunFrame(Play.Dt);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);

        Button quit = Level.Add("Quit").AddComponent<Button>();
        quit.gameObject.AddComponent<Quit>().yourButton = quit;
        Host.RunFrame(Play.Dt);
        bool quitted = false;
        System.Action onQuit = () => quitted = true;
        // The handler is removed right after the click so it outlives neither this test nor the
        // quit.
        Application.quitting += onQuit;
        quit.onClick.Invoke();
        Application.quitting -= onQuit;
        Assert.True(quitted);
    }

    [Fact]
    public void RetryOnGameOverLoadsTheLastLevelAgain()
    {
        Play.Load("Level3");
        Play.Load("GameOver");
        // The archive still names Level3 after GameOver loads, so it outlives the scene change.
        Assert.Equal("Level3", Object.FindObjectOfType<SceneArchive>().sceneName);
        Object.FindObjectOfType<GameOverButton>().yourButton.onClick.Invoke();
        Host.RunFrame(Play.Dt);
        // Two frames pass before the scene is checked, giving the reload time to finish.
        Host.RunFrame(Play.Dt);
        Assert.Equal("Level3", SceneManager.GetActiveScene().name);
        // The level's own archive gives way to the one kept from before.
        Assert.Single(Object.FindObjectsOfType<SceneArchive>());
    }

    [Fact]
    public void TheLevel2AlarmShowsOncePlaysItsSoundAndRevealsTheBlueButtons()
    {
        PlayerController player = Play.Load();
        Level2Manager alarm = Level.Add("Alarm").AddComponent<Level2Manager>();
        alarm.dialogueManager = Play.Dialogue;
        // The siren is a child of the alarm object, so the alarm is expected to find it there.
        AudioSource siren = Level.Add("Siren", parent: alarm.gameObject).AddComponent<AudioSource>();
        GameObject button = Level.Add("Blue button");
        // The blue button starts inactive so the check can see the alarm switch it on.
        button.SetActive(false);
        alarm.blueButton = new[] { button.AddComponent<BlueButtonControll>() };
        Play.Touch(alarm, player.gameObject);
        Assert.StartsWith("MISSION DONE.", Play.Dialogue.dialogueText.text);
        Assert.True(siren.isPlaying);
        Assert.True(button.activeInHierarchy);

        Play.Run(5.6f);
        Assert.False(Play.Dialogue.dialogActive);
        // A second touch after the message has closed must not show it again.
        Play.Touch(alarm, player.gameObject);
        Assert.False(Play.Dialogue.dialogActive);
    }

    [Fact]
    public void PullIntoSpaceMovesThePlayerTowardItFacingItAndLeavingResetsTheRotation()
    {
        PlayerController player = Play.Load();
        GameObject space = Level.Add("Space");
        // The player is pulled toward (12, 3) at speed 5, so one second moves it 5 units and
        // leaves x at 7.
        space.transform.position = new Vector3(12, 3, 0);
        PlayerFlyingController pull = Level.Add("Airlock").AddComponent<PlayerFlyingController>();
        pull.space = space;
        pull.player = player.gameObject;
        pull.speed = 5;
        Host.RunFrame(Play.Dt);
        Play.Touch(pull, player.gameObject);
        Play.Run(1f);
        Assert.Equal(7f, player.transform.position.x, 3);
        // z = -0.7071 and w = 0.7071 form the quaternion for a -90 degree turn about the z axis.
        Assert.Equal(-0.7071f, player.transform.rotation.z, 4);
        Assert.Equal(0.7071f, player.transform.rotation.w, 4);

        pull.gameObject.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>());
        // Leaving the airlock restores the identity rotation, z 0 and w 1.
        Assert.Equal((0f, 1f), (player.transform.rotation.z, player.transform.rotation.w));
    }

    /// <summary>
    /// Builds a walking alien with the components its movement script uses: speed 2, one second of
    /// walking, six seconds of waiting.
    /// </summary>
    static AlienMovement Alien()
    {
        GameObject alien = Level.Add("Alien");
        alien.AddComponent<Rigidbody2D>();
        alien.AddComponent<Animator>();
        alien.AddComponent<AudioSource>();
        alien.AddComponent<SpriteRenderer>();
        AlienMovement movement = alien.AddComponent<AlienMovement>();
        movement.isWalking = true;
        movement.speed = 2;
        movement.walkTime = 1;
        movement.waitTime = 6;
        return movement;
    }
}
