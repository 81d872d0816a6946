/*
 * Checks the main menu and the scripts that act across scene loads. The start buttons fade the
 * menu and its music, then load a scene and switch to the level loop. Quit stops the engine. The
 * event system checker picks up or makes an EventSystem after a load. DontDestroy keeps its object
 * through a load. The FlexibleUI parts copy colours and a font from shared data onto their UI
 * part. Menu tests start built scene 0 and change its settings before pressing start. At 0.05 s a
 * frame, 10 frames samples the fade midway and 21 frames comes after it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
    static AudioSource Music => Scenes.Menu.GetComponent<AudioSource>();
    static int ActiveScene => SceneManager.GetActiveScene().buildIndex;

    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 5)]
    public void StartFadesTheMenuOutAndLoadsItsSceneWithTheLevelLoop(bool secondButton, int scene)
    {
        Engine.Start(Scenes.Build, 0);
        // Before any click, the fade image is opaque black.
        Assert.Equal(new Color(0, 0, 0, 1), Scenes.Menu.fadeImage.color);
        if (secondButton) Scenes.Menu.StartButtonClicked2();
        else Scenes.Menu.StartButtonClicked();
        Run(10);
        // After 0.5 s the fade alpha and the music volume both stand at 0.5, and the menu loop is
        // still playing.
        Assert.Equal(0.5f, Scenes.Menu.fadeOutImageCanvasGroup.alpha, 3);
        Assert.Equal(0.5f, Music.volume, 3);
        Assert.Equal("Menu loop", Music.clip.name);
        Run(11);
        Assert.Equal(scene, ActiveScene);
        Assert.False(Scenes.MenuPanel.activeSelf);
        Assert.Equal("Level loop", Music.clip.name);
        Assert.Equal(1, Music.volume);
    }

    [Fact]
    public void WithNextSceneZeroTheMenuFadesOutInPlaceAndTheNewLoopPlays()
    {
        Engine.Start(Scenes.Build, 0);
        // With next scene 0, the menu's own CanvasGroup fades instead of the fade image, and no
        // other scene loads.
        Scenes.Menu.menuSettingsData.nextSceneIndex = 0;
        Scenes.Menu.StartButtonClicked();
        Run(10);
        Assert.Equal(0.5f, Scenes.Menu.GetComponent<CanvasGroup>().alpha, 3);
        Assert.Equal(0, Scenes.Menu.fadeOutImageCanvasGroup.alpha);
        Run(11);
        Assert.Equal(0, ActiveScene);
        Assert.False(Scenes.MenuPanel.activeSelf);
        Assert.Equal("Level loop", Music.clip.name);
        Assert.Equal(1, Music.volume);
    }

    [Fact]
    public void WithoutAMusicLoopTheMenuMusicPlaysOnUnfaded()
    {
        Engine.Start(Scenes.Build, 0);
        // With no loop to change to, the menu music keeps playing at full volume, yet the scene
        // still loads.
        Scenes.Menu.menuSettingsData.musicLoopToChangeTo = null;
        Scenes.Menu.StartButtonClicked();
        Run(21);
        Assert.Equal(1, ActiveScene);
        Assert.Equal("Menu loop", Music.clip.name);
        Assert.Equal(1, Music.volume);
    }

    [Fact]
    public void AFadeTimeOfZeroHidesTheMenuAtOnceAndLoadsOnTheNextFrame()
    {
        Engine.Start(Scenes.Build, 0);
        // A fade time of 0 hides the panel within the click, but the load waits a frame.
        Scenes.Menu.menuSettingsData.menuFadeTime = 0;
        Scenes.Menu.StartButtonClicked();
        Assert.False(Scenes.MenuPanel.activeSelf);
        Assert.Equal(0, ActiveScene);
        Run(1);
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Scene(() => Scenes.Add<QuitApplication>("Quit"));
        Object.FindObjectOfType<QuitApplication>().Quit();
        Assert.False(Engine.Running);
    }

    [Fact]
    public void AfterASceneLoadTheMadeEventSystemFocusesAnEnabledMenu()
    {
        GameObject startButton = null;
        MenuObject menu = null;
        Engine.Start(index =>
        {
            // Only scene 1 gets the menu. It starts disabled, so the selection is made when it is
            // enabled.
            if (index != 1) return;
            startButton = new GameObject("Start");
            menu = Scenes.Add<MenuObject>("Menu");
            menu.firstSelectedObject = startButton;
            menu.enabled = false;
        }, 0);
        SceneManager.LoadScene(1);
        // Scene 1 has no EventSystem, so the checker makes one named EventSystem with its input
        // module forced active.
        EventSystem made = EventSystemChecker.menuEventSystem;
        Assert.Equal("EventSystem", made.gameObject.name);
        Assert.True(made.GetComponent<StandaloneInputModule>().forceModuleActive);
        menu.enabled = true;
        Assert.Same(startButton, made.currentSelectedGameObject);
    }

    [Fact]
    public void TheCheckerWaitsForTheFirstLoadThenTakesTheSceneOwnEventSystem()
    {
        // menuEventSystem is static and World does not clear it, so it is reset here.
        EventSystemChecker.menuEventSystem = null;
        EventSystem own = null;
        Engine.Start(index =>
        {
            Scenes.Add<MenuObject>("Menu");
            if (index == 1) own = Scenes.Add<EventSystem>("Own");
        }, 0);
        // Scene 0 holds no EventSystem, and before the first load the checker holds none.
        Assert.Null(EventSystemChecker.menuEventSystem);
        SceneManager.LoadScene(1);
        Assert.Same(own, EventSystemChecker.menuEventSystem);
    }

    [Fact]
    public void ADontDestroyObjectSurvivesASceneLoadAndTheRestGo()
    {
        Scene(() =>
        {
            Scenes.Add<DontDestroy>("Kept");
            Scenes.Add<QuitApplication>("Gone");
        });
        // One frame first, so the objects have run before the load ends all but the kept one.
        Run(1);
        SceneManager.LoadScene(1);
        Assert.NotNull(Object.FindObjectOfType<DontDestroy>());
        Assert.Null(Object.FindObjectOfType<QuitApplication>());
    }

    [Fact]
    public void TheFlexibleUIPartsCopyTheSharedSkinAtAwake()
    {
        var data = new FlexibleUIData
        {
            buttonColorBlock = new ColorBlock { normalColor = new Color(1, 0, 0, 1) },
            imageColor = new Color(0, 1, 0, 1),
            sliderColorBlock = new ColorBlock { normalColor = new Color(0, 0, 1, 1) },
            font = new Font(),
            textColor = new Color(0, 0, 0, 1),
        };
        Button button = null;
        Image image = null;
        Slider slider = null;
        Text text = null, ownFont = null;
        Scene(() =>
        {
            button = Skin<Button, FlexibleUIButton>(data);
            image = Skin<Image, FlexibleUIImage>(data);
            slider = Skin<Slider, FlexibleUISlider>(data);
            text = Skin<Text, FlexibleUIText>(data);
            ownFont = Skin<Text, FlexibleUIText>(data);
            // Set inside the builder, before the parts wake, so the copy skips the font but still
            // sets the text colour.
            ownFont.GetComponent<FlexibleUIText>().useMainFont = false;
        });
        Assert.Equal(data.buttonColorBlock, button.colors);
        Assert.Equal(data.imageColor, image.color);
        Assert.Equal(data.sliderColorBlock, slider.colors);
        Assert.Same(data.font, text.font);
        Assert.Equal(data.textColor, text.color);
        Assert.Null(ownFont.font);
        Assert.Equal(data.textColor, ownFont.color);
    }

    /// <summary>
    /// Puts the UI part T on a new object named after the skin type, and adds the skin beside it
    /// holding the shared data.
    /// </summary>
    static T Skin<T, TSkin>(FlexibleUIData data) where T : Component where TSkin : FlexibleUI
    {
        T part = Scenes.Add<T>(typeof(TSkin).Name);
        part.gameObject.AddComponent<TSkin>().flexibleUIData = data;
        return part;
    }
}
