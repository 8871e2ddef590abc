using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void LevelStartPlacesPlayerAndCameraShowsTheDescriptionAndHoldsInput()
    {
        PlayerController player = Play.Load();
        CanvasGroup cover = Object.FindObjectOfType<CanvasGroup>();
        Assert.Equal((2f, 3f), (player.transform.position.x, player.transform.position.y));
        Vector3 camera = Camera.main.transform.position;
        Assert.Equal((2f, 3f, -10f), (camera.x, camera.y, camera.z));
        Assert.Equal(Object.FindObjectOfType<PlayerStartPoint>().descriptionLevel, Play.Dialogue.dialogueText.text);
        Assert.InRange(cover.alpha, 0.9f, 0.99f);

        // At 2.34 seconds the start box still holds the player. By 2.64 it has let go and the
        // cover is fully clear.
        Play.Run(2.3f);
        Assert.True(Play.Dialogue.dialogActive);
        Assert.False(player.isMoving);
        Play.Run(0.3f);
        Assert.False(Play.Dialogue.dialogActive);
        Assert.True(player.isMoving);
        Assert.Equal(0f, cover.alpha);
    }

    [Fact]
    public void HoldingTheButtonSpraysSpendsChargeAndPushesAwayFromTheAim()
    {
        PlayerController player = Play.Ready();
        Play.Hold(700, 300);
        Play.Run(1f);
        // One second is 50 frames and costs 50 of the full 10000, one unit per frame of spraying.
        Assert.Equal(10000 - 50, player.extinguisherAmmo);
        Assert.True(player.fireExtinguisher.gameObject.activeInHierarchy);
        Assert.True(player.extinguisherSound.isPlaying);
        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(-1f, velocity.x, 3);
        Assert.Equal(0f, velocity.y, 3);

        Input.SetMouseButton(false);
        Host.RunFrame(Play.Dt);
        Assert.False(player.fireExtinguisher.gameObject.activeInHierarchy);
        Assert.False(player.extinguisherSound.isPlaying);
        Assert.Equal(10000 - 50, player.extinguisherAmmo);
    }

    [Theory]
    [InlineData(700, 300, 1, 0)]
    [InlineData(400, 600, 0, 1)]
    [InlineData(100, 300, -1, 0)]
    [InlineData(400, 0, 0, -1)]
    public void FacingFollowsTheQuadrantOfTheAim(float x, float y, float moveX, float moveY)
    {
        // Each aim lies five units from the camera along one axis: (700, 300) right, (400, 600)
        // up, (100, 300) left and (400, 0) down. MoveX and MoveY name that side.
        PlayerController player = Play.Ready();
        Play.Hold(x, y);
        Host.RunFrame(Play.Dt);
        Animator animator = player.GetComponent<Animator>();
        Assert.Equal((moveX, moveY), (animator.GetFloat("MoveX"), animator.GetFloat("MoveY")));
    }

    [Fact]
    public void NoThrustWhileTheStartBoxHoldsThePlayerOrWithNoCharge()
    {
        PlayerController player = Play.Load();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Play.Hold(700, 300);
        Play.Run(1f);
        // While the start box holds the player, holding the button neither pushes nor spends
        // charge. About three seconds after load it pushes left.
        Assert.Equal(0f, body.velocity.x);
        Assert.Equal(10000, player.extinguisherAmmo);

        Play.Run(2f);
        Assert.True(body.velocity.x < 0);
        body.velocity = Vector2.zero;
        player.extinguisherAmmo = 0;
        Play.Run(0.5f);
        Assert.Equal(0f, body.velocity.x);
        Assert.False(player.fireExtinguisher.gameObject.activeInHierarchy);
    }

    [Fact]
    public void ThePushIsSkippedWhenItWouldPassSpeed15()
    {
        PlayerController player = Play.Ready();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // One frame's push is 0.02. Another leftward push would reach -15.01, past 15, so the
        // velocity stays at -14.99; aiming left then pushes right to -14.97.
        body.velocity = new Vector2(-14.99f, 0);
        Play.Hold(700, 300);
        Host.RunFrame(Play.Dt);
        Assert.Equal(-14.99f, body.velocity.x);
        Play.Hold(100, 300);
        Host.RunFrame(Play.Dt);
        Assert.Equal(-14.97f, body.velocity.x, 4);
    }

    [Fact]
    public void CameraClosesOnThePlayerAndKeepsItsDepth()
    {
        PlayerController player = Play.Load();
        // Moving from x 2 toward a player at 12, the camera reaches 6 in one frame, four tenths of
        // the gap, and its z stays -10.
        player.transform.position = new Vector3(12, 3, 0);
        Host.RunFrame(Play.Dt);
        Vector3 camera = Camera.main.transform.position;
        Assert.Equal(6f, camera.x, 3);
        Assert.Equal(-10f, camera.z);
    }

    [Fact]
    public void HudShowsTheChargeAndTheClockRedBelowAMinuteAndZeroOnceTimeIsUp()
    {
        PlayerController player = Play.Load();
        UIManager hud = Object.FindObjectOfType<UIManager>();
        // Two frames after load the clock is just under four minutes and shows 03:59.
        Assert.Equal("03:59", hud.timerText.text);
        Assert.NotEqual(Color.red, hud.timerText.color);

        player.extinguisherAmmo = 7500;
        player.timeRemaining = 59.5f;
        Host.RunFrame(Play.Dt);
        // A charge of 7500 of 10000 shows as 75 %, and the slider gets the raw numbers. 59.5
        // seconds shows as 00:59 in red.
        Assert.Equal("Ammo: 75 %", hud.ammoText.text);
        Assert.Equal((7500f, 10000f), (hud.ammoBar.value, hud.ammoBar.maxValue));
        Assert.Equal("00:59", hud.timerText.text);
        Assert.Equal(Color.red, hud.timerText.color);

        player.timeRemaining = 0.01f;
        Play.Run(0.04f);
        Assert.Equal("00:00", hud.timerText.text);
        Assert.Equal(Color.red, hud.timerText.color);
    }

    [Fact]
    public void TimeRunningOutFadesInAndLoadsGameOver()
    {
        PlayerController player = Play.Ready();
        player.timeRemaining = 0.01f;
        // Half a second after time runs out, the cover is about half faded in and the scene is
        // still Level1. By 1.1 seconds GameOver has loaded.
        Play.Run(0.5f);
        Assert.InRange(Object.FindObjectOfType<CanvasGroup>().alpha, 0.4f, 0.6f);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Play.Run(0.6f);
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnEmptyChargeLoadsGameOverUnlessRefilledInTime()
    {
        PlayerController player = Play.Ready();
        player.extinguisherAmmo = 0;
        // A refill 4.9 seconds after the charge empties keeps the level going. Left empty, the
        // level turns to GameOver between 6.9 and 7.1 seconds.
        Play.Run(4.9f);
        Play.Touch(player, Refill());
        Play.Run(3f);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);

        player.extinguisherAmmo = 0;
        Play.Run(6.9f);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Play.Run(0.2f);
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ARefillRestoresTheChargePlaysItsSoundAndIsGone()
    {
        PlayerController player = Play.Load();
        player.extinguisherAmmo = 10;
        GameObject pickup = Refill();
        AudioSource sound = pickup.transform.GetChild(0).GetComponent<AudioSource>();
        Play.Touch(player, pickup);
        Host.RunFrame(Play.Dt);
        Assert.Equal(10000, player.extinguisherAmmo);
        Assert.True(sound.isPlaying);
        // The pickup is gone after this frame but its sound still exists, so the sound is no
        // longer its child by then. The sound itself goes within two seconds.
        Assert.True(pickup == null);
        Assert.False(sound == null);
        Play.Run(2f);
        Assert.True(sound == null);
    }

    [Fact]
    public void AFlameStopsThePlayersThrustAndLightsChildOne()
    {
        PlayerController player = Play.Ready();
        GameObject flame = Level.Touchable("Flame", "Flame");
        // A flame contact lights child 1, the Stuck in flames object that Level adds. After that,
        // holding the button neither pushes nor spends charge.
        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(flame.GetComponent<Collider2D>()));
        Play.Hold(700, 300);
        Play.Run(0.5f);
        Assert.True(player.transform.GetChild(1).gameObject.activeInHierarchy);
        Assert.Equal(0f, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(10000, player.extinguisherAmmo);
    }

    [Fact]
    public void DebrisStartsUpAndRightAndCatchesFireFromAFlame()
    {
        Play.Load();
        GameObject debris = Level.Touchable("Debris", "Untagged");
        Rigidbody2D body = debris.AddComponent<Rigidbody2D>();
        debris.AddComponent<DebrisBehavior>();
        GameObject fire = Level.Add("Fire", parent: debris);
        fire.AddComponent<Collider2D>();
        fire.SetActive(false);
        Host.RunFrame(Play.Dt);
        Assert.InRange(body.velocity.x, 1f, 4f);
        Assert.InRange(body.velocity.y, 1f, 4f);

        // The flame contact turns on the hidden Fire child at once, without running a frame.
        debris.SendMessage("OnCollisionEnter2D", new Collision2D(Level.Touchable("Flame", "Flame").GetComponent<Collider2D>()));
        Assert.True(fire.activeInHierarchy);
    }

    static GameObject Refill()
    {
        GameObject pickup = Level.Touchable("Extinguisher", "Extinguisher");
        Level.Add("Pickup sound", parent: pickup).AddComponent<AudioSource>();
        return pickup;
    }
}
