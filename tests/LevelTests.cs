using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : World
{
    static PlayerController Movement => Scenes.Player.GetComponent<PlayerController>();
    static DraggableImage SwapPrompt => Object.FindObjectOfType<DraggableImage>();
    /// <summary>
    /// Assert.Single fails unless exactly one box is held, so an empty or doubled inventory fails
    /// any test that reads Held.
    /// </summary>
    static string Held => Assert.Single(Inventory.boxes).boxType;
    static string Said => Scenes.Chat.dialogueText.text;

    [Fact]
    public void EachPlayerMovesWithItsOwnKeysOnlyWhileEnabled()
    {
        PlayerController one = null;
        PlayerController2 two = null;
        Scene(() =>
        {
            one = Scenes.Add<PlayerController>("Player");
            two = Scenes.Add<PlayerController2>("Player2");
        });
        // Both keys stay held until released, so after two frames of 0.05 s each player has gone
        // 0.5 along its own axis, a speed of 5 units a second.
        Engine.Press("d");
        Engine.Press("up");
        Run(2);
        Assert.Equal(new Vector3(0.5f, 0, 0), one.transform.position);
        Assert.Equal(new Vector3(0, 0.5f, 0), two.transform.position);
        // With d still held, the disabled controller does not move: x stays at 0.5.
        one.enabled = false;
        Run(2);
        Assert.Equal(0.5f, one.transform.position.x);
    }

    [Fact]
    public void TheTutorialLocksThePlayersStepsThroughItsSlidesAndFreesThemAfterTheLast()
    {
        ForcefulTutorial tutorial = null;
        Text guide = null;
        PlayerController one = null;
        PlayerController2 two = null;
        Scene(() =>
        {
            one = Scenes.Add<PlayerController>("Player");
            two = Scenes.Add<PlayerController2>("Player2");
            guide = Scenes.Add<Text>("Guide");
            tutorial = Scenes.Add<ForcefulTutorial>("Tutorial");
            foreach (string slide in new[] { "greeting", "HowToMove", "HowToFindNPCs", "HowToUseTheClip", "HowToBeatLevel", "HowToFindMailbox" })
                Engine.SetSerialized(tutorial, slide, slide);
            Engine.SetSerialized(tutorial, "GuideText", guide);
            Engine.SetSerialized(tutorial, "playerCont", one);
            Engine.SetSerialized(tutorial, "playerCont2", two);
            Engine.SetSerialized(tutorial, "multiplayer", true);
        });
        Run(1);
        Assert.False(one.enabled);
        Assert.False(two.enabled);
        // PrevSlide on the first slide stays on the greeting.
        tutorial.PrevSlide();
        Assert.Equal("greeting", guide.text);
        var shown = new List<string>();
        for (int slide = 1; slide <= 5; slide++)
        {
            tutorial.NextSlide();
            shown.Add(guide.text);
        }
        // Slide four is HowToFindMailbox and slide five is HowToBeatLevel, not the order in which
        // the fields were filled in.
        Assert.Equal(new[] { "HowToMove", "HowToFindNPCs", "HowToUseTheClip", "HowToFindMailbox", "HowToBeatLevel" }, shown);
        tutorial.PrevSlide();
        Assert.Equal("HowToFindMailbox", guide.text);
        // From the last slide, one NextSlide leaves the tutorial up; the next one deactivates it
        // and enables both players again.
        tutorial.NextSlide();
        Assert.True(tutorial.gameObject.activeSelf);
        tutorial.NextSlide();
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.True(one.enabled);
        Assert.True(two.enabled);
    }

    [Fact]
    public void TheClipboardButtonTogglesItAndEachTabShowsOnePage()
    {
        Engine.Start(Scenes.Build, 1);
        Run(1);
        var button = Object.FindObjectOfType<OpenCloseButtonScript>();
        var clipboard = button.clipBoardTotal.GetComponent<Animator>();
        // Each call flips the clipboard animator's isOpen2 bool, so a second call closes it.
        button.Openboard();
        Assert.True(clipboard.GetBool("isOpen2"));
        button.Openboard();
        Assert.False(clipboard.GetBool("isOpen2"));
        var tabs = Object.FindObjectOfType<FlipPage>();
        // Reads the three pages' activeSelf in order, so each check shows that exactly one page is
        // on.
        bool[] Pages() => new[] { tabs.page1.activeSelf, tabs.page2.activeSelf, tabs.page3.activeSelf };
        tabs.Open2();
        Assert.Equal(new[] { false, true, false }, Pages());
        tabs.Open3();
        Assert.Equal(new[] { false, false, true }, Pages());
        tabs.Open1();
        Assert.Equal(new[] { true, false, false }, Pages());
    }

    [Fact]
    public void AMailboxGivesItsBoxOnEInRangeInPlaceOfTheHeldOne()
    {
        BoxDispenser mailbox = null;
        Scene(() =>
        {
            // The player is only a collider named Player, and the mailbox starts at x 5, out of
            // reach.
            Scenes.Add<Collider2D>("Player");
            mailbox = Scenes.Add<BoxDispenser>("Mailbox");
            // With boxNumber 2, the box handed over is named box3, as the last assertion shows.
            mailbox.boxNumber = 2;
            mailbox.gameObject.AddComponent<Collider2D>();
            mailbox.transform.position = new Vector3(5, 0, 0);
        });
        Inventory.boxes.Add(new InventoryConstructor("Red Box"));
        // Out of reach, E changes nothing. Once the mailbox is at 0.5, E replaces the held box,
        // and Held still finds a single box.
        Press("e");
        Assert.Equal("Red Box", Held);
        mailbox.transform.position = new Vector3(0.5f, 0, 0);
        Press("e");
        Assert.Equal("box3", Held);
    }

    static void OpenTheDispensary()
    {
        // At x 4 the player is within reach of the built scene's dispensary, as its prompt shows
        // after a frame.
        Scenes.Player.transform.position = new Vector3(4, 0, 0);
        Run(1);
        Assert.True(Scenes.Dispensary.interactPrompt.activeSelf);
        Press("e");
    }

    [Fact]
    public void ADispensarySwapsTheHeldBoxForTheOneDraggedOntoThePlayer()
    {
        Engine.Start(Scenes.Build, 1);
        Inventory.boxes.Add(new InventoryConstructor("Red Box"));
        OpenTheDispensary();
        Assert.True(Scenes.Dispensary.anim.GetBool("IsOpen"));
        Assert.False(Scenes.Dispensary.interactPrompt.activeSelf);
        // Opening shows the static SwapImage.draggable as true and disables the first player's
        // movement.
        Assert.True(SwapImage.draggable);
        Assert.False(Movement.enabled);
        SwapImage blue = Scenes.Boxes[2];
        Vector3 slot = blue.transform.position;
        // A drop on the player panel snaps the dragged box back to its slot and opens the swap
        // panel with a question that names both boxes.
        Scenes.Drag(blue, Scenes.PlayerPanel.transform.position);
        Assert.Equal(slot, blue.transform.position);
        Assert.True(Scenes.SwapPanel.GetBool("IsOpen"));
        Assert.Equal("Are you sure you want to swap your current Red Box for a Blue Box? You will lose your current item.", Scenes.AreYouSure.text);
        // Yes puts the blue box in place of the red one, both in the inventory and in the player
        // panel's sprite.
        SwapPrompt.YesIWantSwap();
        Assert.Equal("You have swapped your Red Box for a Blue Box.", Scenes.AreYouSure.text);
        Assert.Equal("Blue Box", Held);
        Assert.Equal("Blue Box", Scenes.PlayerBox.sprite.name);
        // Close shuts the dispensary and gives movement back.
        SwapPrompt.Close();
        Assert.False(Scenes.Dispensary.anim.GetBool("IsOpen"));
        Assert.True(Movement.enabled);
    }

    [Fact]
    public void NoKeepsTheHeldBoxAndADropOutsideThePlayerAsksNothing()
    {
        Engine.Start(Scenes.Build, 1);
        OpenTheDispensary();
        // A drop away from the player panel opens no question and leaves dragging on.
        Scenes.Drag(Scenes.Boxes[0], new Vector3(100, 900, 0));
        Assert.False(Scenes.SwapPanel.GetBool("IsOpen"));
        Assert.True(SwapImage.draggable);
        Scenes.Drag(Scenes.Boxes[0], Scenes.PlayerPanel.transform.position);
        // With no box held, the question asks only about picking up; No leaves the inventory
        // empty.
        Assert.Equal("Are you sure you want to pick up a Red Box?", Scenes.AreYouSure.text);
        SwapPrompt.NoINoSwap();
        Assert.Empty(Inventory.boxes);
        Assert.Equal("As of right now, you currently have no box. Press EXIT to exit.", Scenes.AreYouSure.text);
    }

    [Fact]
    public void AnOpenDispensaryBlocksTheOthersAndLocksBothPlayersInMultiplayer()
    {
        Dispensary second = null;
        PlayerController2 two = null;
        Engine.Start(index =>
        {
            Scenes.Build(index);
            // A second dispensary near the player's spot at x 4, used to show that only one opens
            // at a time.
            second = Scenes.Add<Dispensary>("Second dispensary");
            second.transform.position = new Vector3(3, 0, 0);
            second.gameObject.AddComponent<Collider2D>().size = new Vector2(2, 2);
            second.anim = second.gameObject.AddComponent<Animator>();
            second.interactPrompt = new GameObject("Second prompt");
            two = Scenes.Add<PlayerController2>("Player2");
        }, 1);
        // Both dispensaries and the swap prompt get the multiplayer flag and player two, so each
        // can lock and free both players.
        foreach (Object script in new Object[] { Scenes.Dispensary, second, SwapPrompt })
        {
            Engine.SetSerialized(script, "multiplayer", true);
            Engine.SetSerialized(script, "playerController2", two);
        }
        OpenTheDispensary();
        Assert.True(Scenes.Dispensary.anim.GetBool("IsOpen"));
        Assert.False(second.anim.GetBool("IsOpen"));
        Assert.False(two.enabled);
        SwapPrompt.Close();
        Assert.True(Movement.enabled);
        Assert.True(two.enabled);
        // After Close, E opens the same dispensary again.
        Press("e");
        Assert.True(Scenes.Dispensary.anim.GetBool("IsOpen"));
    }

    [Fact]
    public void PromptToInteractShowsThePrompt()
    {
        InteractPromptManager prompt = null;
        Scene(() =>
        {
            prompt = Scenes.Add<InteractPromptManager>("Press E");
            // The prompt starts inactive, so activeSelf shows the call turned it on.
            prompt.gameObject.SetActive(false);
        });
        prompt.PromptToInteract();
        Assert.True(prompt.gameObject.activeSelf);
    }

    [Fact]
    public void TriggerDialogueShowsTheDialogueThroughToItsEnd()
    {
        DialogueManager manager = null;
        DialogueTrigger sign = null;
        Scene(() =>
        {
            manager = Scenes.Add<DialogueManager>("DialogueManager");
            manager.nameText = Scenes.Add<Text>("Name");
            manager.dialogueText = Scenes.Add<Text>("Sentence");
            manager.animator = manager.gameObject.AddComponent<Animator>();
            sign = Scenes.Add<DialogueTrigger>("Sign");
            sign.dialogue = new Dialogue { name = "Sign", sentences = new[] { "Welcome.", "Mind the boxes." } };
        });
        // No frames run here: the name and the first sentence show at once, and the call after the
        // last sentence closes the panel.
        sign.TriggerDialogue();
        Assert.True(manager.animator.GetBool("IsOpen"));
        Assert.Equal("Sign", manager.nameText.text);
        Assert.Equal("Welcome.", manager.dialogueText.text);
        manager.DisplayNextSentence();
        Assert.Equal("Mind the boxes.", manager.dialogueText.text);
        manager.DisplayNextSentence();
        Assert.False(manager.animator.GetBool("IsOpen"));
    }

    /// <summary>E beside the character, then time for the sentence to type out.</summary>
    static void Talk()
    {
        Press("e");
        Run(50);
    }

    static void Next()
    {
        Scenes.Chat.DisplayNextSentence();
        Run(50);
    }

    static void Answer()
    {
        Talk();
        Assert.Equal("What colour is the sky on a clear day?", Said);
        Next();
        Assert.Equal("Can you answer my question?", Said);
        Assert.True(Scenes.Chat.yesButton.activeSelf);
        Scenes.Chat.YesIAnswer();
        // Time for the character's reply to type out.
        Run(50);
    }

    /// <summary>The first visit: greeting, question, then the chat closes for the box to be fetched.</summary>
    static void TakeTheQuestion()
    {
        Engine.Start(Scenes.Build, 1);
        // At x −4 the player stands beside the built scene's character.
        Scenes.Player.transform.position = new Vector3(-4, 0, 0);
        Talk();
        Assert.Equal("Hello there!", Said);
        Assert.False(Movement.enabled);
        Next();
        Next();
        // The greeting takes three steps to reach the question. The question also fills the chat's
        // answer lines and the character's clipboard fields.
        Next();
        Assert.Equal("What colour is the sky on a clear day?", Said);
        Assert.Equal("C: Blue", Scenes.Chat.answerText3.text);
        Assert.Equal("What colour is the sky on a clear day?", Scenes.Character.clipQues.text);
        Assert.Equal("Blue", Scenes.Character.c.text);
        Next();
        Assert.Equal("Bring me the box of the right colour.", Said);
        Next();
        Assert.False(Scenes.Chat.inChat);
        Assert.True(Movement.enabled);
        // After the chat closes, the status arrow shows the Waiting sprite until the box comes.
        Assert.Equal("Waiting", Scenes.Character.statusImage.sprite.name);
    }

    [Fact]
    public void ACharacterSetsItsQuestionAndTheRightBoxScores()
    {
        TakeTheQuestion();
        Inventory.boxes.Add(new InventoryConstructor("Blue Box"));
        Answer();
        Assert.Equal("That is right!", Said);
        Assert.Equal(3, CompletionTracker.CompletionScore);
        Assert.Empty(Inventory.boxes);
        Assert.Equal("Done!", Scenes.Character.clipName.text);
        Assert.Equal("Done", Scenes.Character.statusImage.sprite.name);
        Next();
        Assert.Equal("I am done.", Said);
        Next();
        Assert.Equal("Thank you!", Said);
        Next();
        Assert.False(Scenes.Chat.inChat);
        Talk();
        Assert.Equal("I am done.", Said);
    }

    [Fact]
    public void NoBoxOrAWrongOneClosesTheChatAndTheNextVisitAsksAgain()
    {
        TakeTheQuestion();
        // With no box held, the character sends the player away, and the chat closes on the next
        // step.
        Answer();
        Assert.Equal("Come back when you know.", Said);
        Next();
        Assert.False(Scenes.Chat.inChat);
        Inventory.boxes.Add(new InventoryConstructor("Red Box"));
        Answer();
        Assert.Equal("That is not right. Try again!", Said);
        Next();
        Assert.False(Scenes.Chat.inChat);
        // A wrong box closes the chat but stays held.
        Assert.Equal("Red Box", Held);
        Talk();
        Next();
        // Saying no to the question also closes the chat after one step.
        Scenes.Chat.NoINoAnswer();
        Next();
        Assert.False(Scenes.Chat.inChat);
        // The held box is replaced in place, so Held and the inventory still see a single box.
        Inventory.boxes[0] = new InventoryConstructor("Blue Box");
        Answer();
        Assert.Equal(3, CompletionTracker.CompletionScore);
    }

    [Fact]
    public void ReachingTheThresholdShowsCompletedThenLoadsTheNextSceneWithTheScoreReset()
    {
        Engine.Start(Scenes.Build, 1);
        var tracker = Object.FindObjectOfType<CompletionTracker>();
        // A score of 2 shows nothing even after 130 frames, or 6.5 s.
        tracker.AddScore(2);
        tracker.CheckScore();
        Run(130);
        Assert.False(Scenes.Completed.activeSelf);
        tracker.AddScore(1);
        tracker.CheckScore();
        // After the score reaches 3, Completed appears between frames 55 and 65 (2.75–3.25 s). The
        // next scene loads between 50 and 60 frames after that, and the score is 0 again.
        Run(55);
        Assert.False(Scenes.Completed.activeSelf);
        Run(10);
        Assert.True(Scenes.Completed.activeSelf);
        Run(50);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Run(10);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, CompletionTracker.CompletionScore);
    }
}
