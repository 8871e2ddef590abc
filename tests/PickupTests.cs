/*
 * Checks what touching pickups and buttons does to doors, dialogue and sounds, on top of the level
 * that Play.Load builds. Each test adds its extra doors and triggers with Level's helpers and
 * hands a contact to the player with Play.Touch. Most then run one frame, because a Destroy only
 * makes an object compare equal to null at the end of a frame. Timed effects are checked by
 * running whole seconds with Play.Run around the moment they should end.
 */
using UnityEngine;
using Xunit;

public class PickupTests
{
    [Fact]
    public void ADoorCardOpensEveryDoorOfItsName()
    {
        PlayerController player = Play.Load();
        // Two doors share the name A and one is named B, so the test can tell a match by name
        // apart from a match of the first door only.
        DoorController doorA = Object.FindObjectOfType<DoorController>(), secondA = Level.Door("A"), doorB = Level.Door("B");
        player.doors = new[] { doorA, secondA, doorB };
        Play.Touch(player, Object.FindObjectOfType<CardController>().gameObject);
        Host.RunFrame(Play.Dt);
        Assert.Equal("Unlocked Door to A !", Play.Dialogue.dialogueText.text);
        Assert.True(doorA.openSound.isPlaying);
        Assert.True(doorA == null && secondA == null);
        Assert.False(doorB == null);
    }

    [Fact]
    public void TheFirstTwoIdCardsShowTheirMessageAndTheThirdOpensTheB7Doors()
    {
        PlayerController player = Play.Load();
        DoorController b7 = Level.Door("B7");
        player.doors = new[] { b7 };
        Play.IdCard(player, "ID of the cook");
        Assert.Equal("ID of the cook", Play.Dialogue.dialogueText.text);
        Play.IdCard(player, "ID of the pilot");
        Assert.Equal("ID of the pilot", Play.Dialogue.dialogueText.text);
        Assert.False(b7 == null);
        // The third card, whatever its message, replaces the text with the all-cards line and
        // opens every door named B7 within the frame that IdCard runs.
        Play.IdCard(player, "ID of the engineer");
        Assert.Equal("You collected all ID cards, you can now go to the Area B7.", Play.Dialogue.dialogueText.text);
        Assert.True(b7 == null);
    }

    [Fact]
    public void ARedButtonOpensItsDoorOnceAndTurnsMagenta()
    {
        PlayerController player = Play.Load();
        DoorController door = Level.Door("C");
        player.doors = new[] { door };
        GameObject button = Level.Touchable("Red button", "RedButton");
        SpriteRenderer sprite = button.AddComponent<SpriteRenderer>();
        RedButtonController red = button.AddComponent<RedButtonController>();
        red.doorName = "C";
        red.message = "Door C is open.";
        Play.Touch(player, button);
        Host.RunFrame(Play.Dt);
        Assert.True(door == null);
        Assert.Equal(Color.magenta, sprite.color);
        Assert.Equal("Door C is open.", Play.Dialogue.dialogueText.text);

        // After 2.6 seconds the first message has closed. A closed dialogue after the second touch
        // therefore shows that the button did nothing the second time.
        Play.Run(2.6f);
        Play.Touch(player, button);
        Host.RunFrame(Play.Dt);
        Assert.False(Play.Dialogue.dialogActive);
    }

    [Fact]
    public void ABlueButtonOpensItsDoorForItsTimeAndIgnoresATouchMeanwhile()
    {
        PlayerController player = Play.Load();
        DoorController door = Level.Door("D");
        GameObject button = Level.Touchable("Blue button", "BlueButton");
        SpriteRenderer sprite = button.AddComponent<SpriteRenderer>();
        BlueButtonControll blue = button.AddComponent<BlueButtonControll>();
        blue.door = door;
        blue.timeTotal = 3;
        blue.message = "Door D opens for a while.";
        // This frame runs Start on the new button before it is touched, since behaviours added
        // during a frame only start in the next one.
        Host.RunFrame(Play.Dt);
        Play.Touch(player, button);
        Host.RunFrame(Play.Dt);
        // A blue button hides its door rather than destroying it, so the same door comes back when
        // the time is up.
        Assert.False(door.gameObject.activeInHierarchy);
        Assert.True(door.openSound.isPlaying);
        Assert.Equal(Color.green, sprite.color);
        Assert.Equal("Door D opens for a while.", Play.Dialogue.dialogueText.text);

        // A second touch two seconds into the three opens no dialogue. At 3.1 seconds the door is
        // shown again with its close sound, and the button is red and released.
        Play.Run(2f);
        Play.Touch(player, button);
        Assert.Same(door.transform, door.openSound.transform.parent);
        Assert.False(Play.Dialogue.dialogActive);
        Play.Run(1.1f);
        Assert.True(door.gameObject.activeInHierarchy);
        Assert.True(door.closeSound.isPlaying);
        Assert.Equal(Color.red, sprite.color);
        Assert.False(blue.isPressed);
    }

    [Fact]
    public void DeliveryShowsTheHeldCardsOnlyWithThreeIdCards()
    {
        PlayerController player = Play.Load();
        GameObject holder = Level.Touchable("Card holder", "CardHolder");
        AudioSource sound = holder.AddComponent<AudioSource>();
        GameObject held = Level.Add("Held cards");
        held.SetActive(false);
        holder.AddComponent<CardHoldersController>().cards = new[] { held };
        Play.IdCard(player, "one");
        Play.IdCard(player, "two");
        Play.Touch(player, holder);
        Assert.False(held.activeInHierarchy);
        Assert.False(sound.isPlaying);

        Play.IdCard(player, "three");
        Play.Touch(player, holder);
        Assert.True(held.activeInHierarchy);
        Assert.True(sound.isPlaying);
        Assert.Equal("Congratulations, helped save the spaceship in time!", Play.Dialogue.dialogueText.text);
    }

    [Theory]
    [InlineData("Gloves", "gloves")]
    [InlineData("Picture", "photo")]
    public void StoryItemsShowTheirTextForFourSeconds(string tag, string word)
    {
        PlayerController player = Play.Load();
        // The text appears during the contact itself, without a frame. It is still up at 3.9
        // seconds and gone by 4.1.
        Play.Touch(player, Level.Touchable(tag, tag));
        Assert.Contains(word, Play.Dialogue.dialogueText.text);
        Play.Run(3.9f);
        Assert.True(Play.Dialogue.dialogActive);
        Play.Run(0.2f);
        Assert.False(Play.Dialogue.dialogActive);
    }
}
