/*
 * Each Build call creates one scene's objects with Add and fills the public static fields, so the
 * host can reach those objects later. BuildMenu puts StartOptions, PlayMusic, ShowPanels and the
 * music AudioSource on one UI object, and gives it a fade overlay and menu settings. BuildLevel1
 * wires the player, the completion tracker and the tag-found swap confirmation. It also builds the
 * dispensary with four draggable boxes, the clipboard, the dialogue box, and the professor with
 * eight dialogues and a one-question round.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes as the engine loads them from their scene files, setting fields as the inspector
/// would: 0 is the menu, 1 is level 1; any other index is an empty scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each field stays null until the scene that sets it has been built. Building a scene again
    /// points the fields at the new objects.
    /// </summary>
    public static StartOptions Menu;
    public static GameObject MenuPanel, Player, PlayerPanel, Completed;
    public static Animator SwapPanel;
    public static Text AreYouSure;
    public static Dispensary Dispensary;
    public static DialogueTrig Character;
    public static TutorialNPCDialogue Chat;
    public static SwapImage[] Boxes;
    public static Image PlayerBox;

    /// <summary>
    /// The order fixes each box's index, its slot position and its place in the A to D answer
    /// order. For example, index 2 is the Blue Box, which matches the correct answer Blue.
    /// </summary>
    public static readonly string[] Colours = { "Red Box", "Green Box", "Blue Box", "Yellow Box" };

    /// <summary>
    /// A drag of the box to a screen point, ended there, as the event system sends it.
    /// </summary>
    public static void Drag(SwapImage box, Vector3 to)
    {
        // The same event carries the point through drag, drop and end.
        var pointer = new PointerEventData(null) { position = to };
        box.OnDrag(pointer);
        // Set before the drop, so the point reads the same from the event and from the mouse.
        Input.mousePosition = to;
        box.OnDrop(pointer);
        box.OnEndDrag(pointer);
    }

    /// <summary>
    /// Any index other than 0 or 1, such as the tracker's scene 2, builds nothing and gives an
    /// empty scene.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0) BuildMenu();
        if (index == 1) BuildLevel1();
    }

    public static T Add<T>(string name, string tag = "Untagged") where T : Component
    {
        // The tag is set before the component is added. The component is returned, so its
        // gameObject and transform are reachable through it.
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    static void BuildMenu()
    {
        var overlay = Add<CanvasGroup>("FadeImage");
        // The overlay starts fully transparent, so the menu is visible until a fade raises the
        // alpha.
        overlay.alpha = 0;
        MenuPanel = new GameObject("MenuPanel");
        var ui = new GameObject("UI");
        ui.AddComponent<DontDestroy>();
        ui.AddComponent<CanvasGroup>();
        ui.AddComponent<AudioSource>().clip = new AudioClip { name = "Menu loop" };
        ui.AddComponent<PlayMusic>();
        ui.AddComponent<ShowPanels>().menuPanel = MenuPanel;
        // PlayMusic finds StartOptions with GetComponent, so StartOptions, PlayMusic and the
        // AudioSource must share this object.
        Menu = ui.AddComponent<StartOptions>();
        Menu.fadeOutImageCanvasGroup = overlay;
        Menu.fadeImage = overlay.gameObject.AddComponent<Image>();
        // A menuFadeTime of 1 second is 20 frames at Program's step. nextSceneIndex 1 makes start
        // load level 1 rather than stay in the menu's scene.
        Menu.menuSettingsData = new MenuSettings
        {
            sceneChangeFadeColor = new Color(0, 0, 0, 1),
            musicLoopToChangeTo = new AudioClip { name = "Level loop" },
            menuFadeTime = 1,
            nextSceneIndex = 1,
        };
    }

    static Dialogue Say(string name, params string[] sentences)
    {
        return new Dialogue { name = name, sentences = sentences };
    }

    static void BuildLevel1()
    {
        var camera = Add<Camera>("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        // The player keeps the default 1 by 1 Collider2D at the origin.
        Player = new GameObject("Player") { tag = "Player" };
        Player.AddComponent<PlayerController>();
        Player.AddComponent<Collider2D>();

        var tracker = Add<CompletionTracker>("CompletionTracker");
        tracker.nextScene = 2;
        Completed = tracker.Completed = new GameObject("Completed");
        // Starts hidden; Program waits on activeSelf to know the level is complete.
        Completed.SetActive(false);

        // The swap confirmation and its buttons are found by tag, so they start active.
        AreYouSure = Add<Text>("AreYouSureText", "AreYouSureText");
        SwapPanel = Add<Animator>("SwapPanel", "SwapPanel");
        // These are bare objects named after their tags, which are enough for a lookup by tag.
        foreach (string tag in new[] { "SwapBoxText", "DoNotSwapBoxText", "CloseButton", "CloseButton2" })
            new GameObject(tag) { tag = tag };

        PlayerPanel = new GameObject("PlayerInventory");
        var playerPanelRect = PlayerPanel.AddComponent<RectTransform>();
        // A 300 by 300 rect centred at (1700, 150) spans x 1550 to 1850 and y 0 to 300 in screen
        // points.
        playerPanelRect.position = new Vector3(1700, 150, 0);
        playerPanelRect.sizeDelta = new Vector2(300, 300);
        PlayerBox = Add<Image>("PlayerBox");

        Dispensary = Add<Dispensary>("Dispensary");
        Dispensary.transform.position = new Vector3(5, 0, 0);
        // At x = 5, a 2 by 2 box overlaps the player's 1 by 1 box when their centres are less than
        // 1.5 apart on x.
        Dispensary.gameObject.AddComponent<Collider2D>().size = new Vector2(2, 2);
        Dispensary.interactPrompt = new GameObject("Press E to open");
        // Hidden at the start.
        Dispensary.interactPrompt.SetActive(false);
        var dispensaryPanel = new GameObject("DispensaryPanel");
        dispensaryPanel.AddComponent<RectTransform>();
        Dispensary.anim = dispensaryPanel.AddComponent<Animator>();
        var dragImage = dispensaryPanel.AddComponent<DraggableImage>();
        dragImage.invPanel = dispensaryPanel;
        dragImage.playerInvPanel = PlayerPanel;
        dragImage.playerboxImage = PlayerBox;
        dragImage.otherAnim = Dispensary.anim;
        Boxes = new SwapImage[Colours.Length];
        for (int i = 0; i < Colours.Length; i++)
        {
            var slot = new GameObject(Colours[i] + " slot");
            // The slots are placed 200 points apart, at x 400, 600, 800 and 1000 on y 500.
            slot.transform.position = new Vector3(400 + 200 * i, 500, 0);
            Boxes[i] = Add<SwapImage>(Colours[i]);
            // The added RectTransform replaces the default Transform and is given the slot's
            // position. origTransform keeps the slot object at that start point.
            Boxes[i].gameObject.AddComponent<RectTransform>().position = slot.transform.position;
            Boxes[i].origTransform = slot;
            Boxes[i].invPanel = dispensaryPanel;
            Boxes[i].playerInvPanel = PlayerPanel;
            Boxes[i].dragImage = dragImage;
            Boxes[i].mystring = Colours[i];
            Boxes[i].Imagei = new Sprite { name = Colours[i] };
        }

        // The clipboard, its page tabs and its button.
        var clipboard = Add<Animator>("Clipboard");
        Add<OpenCloseButtonScript>("ClipboardButton").clipBoardTotal = clipboard.gameObject;
        var pages = Add<FlipPage>("Tabs");
        pages.page1 = new GameObject("Page1");
        pages.page2 = new GameObject("Page2");
        pages.page3 = new GameObject("Page3");

        Chat = Add<TutorialNPCDialogue>("DialogueBox");
        Chat.animator = Chat.gameObject.AddComponent<Animator>();
        Chat.track = tracker;
        Chat.yesButton = new GameObject("Yes");
        Chat.noButton = new GameObject("No");
        // Both start hidden; Show prints [Yes] [No] only while the yes button is active.
        Chat.yesButton.SetActive(false);
        Chat.noButton.SetActive(false);
        Chat.nextButton = new GameObject("Next");
        Chat.nameText = Add<Text>("Name");
        Chat.dialogueText = Add<Text>("Sentence");
        Chat.npcName = Add<Text>("NpcName");
        Chat.answerText1 = Add<Text>("Answer1");
        Chat.answerText2 = Add<Text>("Answer2");
        Chat.answerText3 = Add<Text>("Answer3");
        Chat.answerText4 = Add<Text>("Answer4");
        Chat.playerboxImg = PlayerBox;
        Chat.waitingSprite = new Sprite { name = "Waiting" };
        Chat.doneSprite = new Sprite { name = "Done" };

        Character = Add<DialogueTrig>("Professor Hue");
        // Placed at x = -5, opposite the dispensary, so the player walks left from the dispensary
        // to reach it.
        Character.transform.position = new Vector3(-5, 0, 0);
        Character.gameObject.AddComponent<Collider2D>().size = new Vector2(2, 2);
        Character.dialogueManager = Chat;
        string name = "Professor Hue";
        Character.dialogue = Say(name, "Hello there!", "I am the colour professor.");
        Character.dialogue2 = Say(name, "I have a question for you.");
        Character.dialogue3 = Say(name, "Bring me the box of the right colour.");
        Character.dialogue4 = Say(name, "Can you answer my question?", "Do you have the box?");
        Character.dialogue5 = Say(name, "That is not right. Try again!");
        Character.dialogue6 = Say(name, "That is right!");
        Character.dialogue7 = Say(name, "I am done.", "Thank you!");
        Character.dialogue8 = Say(name, "Come back when you know.");
        Character.clipName = Add<Text>("ClipName");
        Character.clipQues = Add<Text>("ClipQuestion");
        Character.a = Add<Text>("ClipA");
        Character.b = Add<Text>("ClipB");
        Character.c = Add<Text>("ClipC");
        Character.d = Add<Text>("ClipD");
        Character.pageNum = Add<Image>("PageNumber");
        Character.statusImage = Add<Image>("Arrow");
        Character.scoreadd = 3;
        Character.interactText = new GameObject("Press E to talk");
        Character.interactText.SetActive(false);
        // The questions live on the professor's own object, in a DataController.
        Character.dataCont = Character.gameObject.AddComponent<DataController>();
        Character.dataCont.roundData = new RoundData
        {
            questions = new[]
            {
                new QuestionData
                {
                    questionText = "What colour is the sky on a clear day?",
                    answers = new[]
                    {
                        new AnswerData { answerText = "Red" },
                        new AnswerData { answerText = "Green" },
                        new AnswerData { answerText = "Blue", isCorrect = true },
                        new AnswerData { answerText = "Yellow" },
                    },
                },
            },
        };
        // The indicator is given the camera, the player and the status image.
        var arrow = Character.gameObject.AddComponent<OffScreenIndicator>();
        arrow.mainCamera = camera;
        arrow.player = Player;
        arrow.statusImg = Character.statusImage;
    }
}
