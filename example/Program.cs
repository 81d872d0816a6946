/*
 * Drives the game through the engine stub in 0.05-second frames as a player would. It starts scene
 * 0 with Scenes.Build, clicks start and waits for level 1. It then walks to the dispensary, drags
 * the Blue Box onto the player's box and confirms. Next it walks to the professor, talks, answers
 * Yes and waits for the level to end. Input goes through Engine.Press and Engine.Release, or
 * through direct calls on objects that Scenes keeps in static fields, so a scene must be built
 * before its fields are used.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the menu and level 1 as a player would, printing what the screen shows at each step.
/// Exits 1 if the level's next scene never loads.
/// </summary>
public static class Program
{
    /// <summary>
    /// At 0.05 s a frame there are 20 frames a second, so Wait(10) is half a second.
    /// </summary>
    const float FrameTime = 0.05f;

    public static int Main()
    {
        Engine.Start(Scenes.Build, 0);
        Show("The menu");
        Scenes.Menu.StartButtonClicked();
        // 10 frames × 0.05 s = 0.5 s, half of the 1-second menuFadeTime that Scenes sets.
        Wait(10);
        Show("Start pressed: half a second into the fade");
        // RunUntil gives up after 1000 frames, so a load that never happens falls through to the
        // final check instead of hanging.
        RunUntil(() => SceneManager.GetActiveScene().buildIndex == 1);
        Show("Level 1 loaded");

        // The player starts at x = 0 and moves 5 × 0.05 = 0.25 units a frame. Its 1 by 1 collider
        // overlaps the dispensary's 2 by 2 one at x = 5 once it passes x = 3.5.
        Walk("d", () => Scenes.Dispensary.interactPrompt.activeSelf);
        Show("Walked right to the dispensary");
        PressE();
        Show("E: the dispensary opens");
        // Boxes[2] is the Blue Box, third in Scenes.Colours. The drop point is the centre of the
        // player panel, (1700, 150).
        Scenes.Drag(Scenes.Boxes[2], Scenes.PlayerPanel.transform.position);
        Show("Blue Box dragged onto the player's box");
        // Scenes adds a single DraggableImage, on the dispensary panel. FindObjectOfType looks
        // only at active objects, so this reaches that script only while its panel is active.
        UnityEngine.Object.FindObjectOfType<DraggableImage>().YesIWantSwap();
        Show("Yes");
        UnityEngine.Object.FindObjectOfType<DraggableImage>().Close();
        Show("Close");

        Walk("a", () => Scenes.Character.interactText.activeSelf);
        Show("Walked left to " + Scenes.Character.dialogue.name);
        PressE();
        Show("E: talk");
        TalkThrough();
        PressE();
        Show("E: back with the box");
        Next();
        Scenes.Chat.YesIAnswer();
        Wait();
        Show("Yes: the box is the answer");
        TalkThrough();

        RunUntil(() => Scenes.Completed.activeSelf);
        Show("Level complete");
        RunUntil(() => SceneManager.GetActiveScene().buildIndex != 1);
        Show("The next scene");
        // Build index 2 is the nextScene that Scenes gives the completion tracker.
        return SceneManager.GetActiveScene().buildIndex == 2 ? 0 : 1;
    }

    static void RunUntil(Func<bool> done)
    {
        // At most 1000 frames, 50 seconds of game time. done is checked before each frame, so a
        // condition that is already true runs no frames.
        for (int frame = 0; frame < 1000 && !done(); frame++)
            Engine.Frame(FrameTime);
    }

    /// <summary>60 frames are three seconds, time for a sentence to type out.</summary>
    static void Wait(int frames = 60)
    {
        for (int frame = 0; frame < frames; frame++)
            Engine.Frame(FrameTime);
    }

    static void Walk(string key, Func<bool> arrived)
    {
        // The key stays held for every frame of the walk and is released only on arrival.
        Engine.Press(key);
        RunUntil(arrived);
        Engine.Release(key);
    }

    static void PressE()
    {
        // Held for one frame. Frame clears the key-down set at its end, so GetKeyDown sees this
        // press exactly once.
        Engine.Press("e");
        Engine.Frame(FrameTime);
        Engine.Release("e");
        Wait();
    }

    static void Next()
    {
        Scenes.Chat.DisplayNextSentence();
        Wait();
        Show("Next");
    }

    static void TalkThrough()
    {
        while (Scenes.Chat.inChat)
            Next();
    }

    static void Show(string step)
    {
        // The music is read from the AudioSource that BuildMenu put on the menu's UI object.
        int scene = SceneManager.GetActiveScene().buildIndex;
        var music = Scenes.Menu.GetComponent<AudioSource>();
        Console.WriteLine($"[scene {scene}] {step}");
        Console.WriteLine($"  music: {music.clip.name} at volume {music.volume:0.00}");
        if (scene == 0)
            Console.WriteLine($"  menu shown: {Scenes.MenuPanel.activeSelf}, overlay alpha {Scenes.Menu.fadeOutImageCanvasGroup.alpha:0.00}");
        // The fields read below belong to level 1, so other scenes stop after the music and menu
        // lines.
        if (scene != 1)
            return;
        var chat = Scenes.Chat;
        if (chat.animator.GetBool("IsOpen"))
        {
            Console.WriteLine($"  {chat.nameText.text}: {chat.dialogueText.text}");
            // Blank answer slots are skipped.
            foreach (var answer in new[] { chat.answerText1, chat.answerText2, chat.answerText3, chat.answerText4 })
                if (answer.text != "") Console.WriteLine("    " + answer.text);
            if (chat.yesButton.activeSelf) Console.WriteLine("    [Yes] [No]");
        }
        if (Scenes.Dispensary.anim.GetBool("IsOpen"))
            Console.WriteLine("  dispensary open: " + string.Join(", ", Scenes.Colours));
        if (Scenes.SwapPanel.GetBool("IsOpen"))
            Console.WriteLine("  " + Scenes.AreYouSure.text);
        var clip = Scenes.Character;
        Console.WriteLine($"  clipboard: {clip.clipName.text} | {clip.clipQues.text} | {clip.a.text} {clip.b.text} {clip.c.text} {clip.d.text}");
        if (Scenes.Completed.activeSelf)
            Console.WriteLine("  Completed!");
        string held = Inventory.boxes.Count > 0 ? Inventory.boxes[0].boxType : "none";
        Console.WriteLine($"  held box: {held}, score: {CompletionTracker.CompletionScore}");
    }
}
