/*
 * Drives the level and HUD scripts by building the objects each script needs, activating them,
 * stepping Engine frames and clicking bottom-row slots or pressing keys. Each test then checks
 * which objects are active, the PlayerPrefs keys, Time.timeScale and the printed output. The base
 * constructor resets the Engine, the ad flags and the store before every test, so keys and flags
 * start empty unless a test sets them. Statics such as ShowThePanels.showPanels, CanvasHandler
 * flags and RCCCarControllerV2.RunSound are set before the scripts run, because the assertions
 * depend on those starting values.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 12 to 16 and 36: level start point, intro text, menu and HUD buttons, result canvases, start screen, free-mode object.</summary>
public class HudTests : GameTest
{
    /// <summary>A level's LevelsHandler with three start points, under a holder it leaves.</summary>
    static LevelsHandler LevelScene()
    {
        // The holder is active and Levels is created inactive under it. The test below asserts
        // that Levels ends with no parent, so the handler detaches itself when it starts.
        var holder = Active("Holder");
        var levels = Make("Levels", holder.transform).AddComponent<LevelsHandler>();
        // Every start point begins active, so any point that ends inactive was switched off by the
        // handler.
        levels.Level_Points = Enumerable.Range(0, 3).Select(i => Active("Point" + i)).ToArray();
        levels.GameOver = Active("GameOver");
        // The handler is activated last so that Level_Points and GameOver are assigned before its
        // startup code runs.
        levels.gameObject.SetActive(true);
        return levels;
    }

    /// <summary>
    /// Start points match levels counting from 1. For level 3, Range(1, 3) yields 1, 2 and 3, so
    /// the expected flags are false, false and true. With no key stored, the handler falls back to
    /// level 1.
    /// </summary>
    [Theory]
    [InlineData(0, 1)]
    [InlineData(3, 3)]
    public void LevelStartsAtTheSelectedLevelsPointOnly(int stored, int level)
    {
        // Leaving LevelSelected unset covers a first run with no saved choice.
        if (stored > 0) PlayerPrefs.SetInt("LevelSelected", stored);
        var levels = LevelScene();
        Assert.Null(levels.transform.parent);
        Assert.False(levels.GameOver.activeSelf);
        Assert.Equal(Enumerable.Range(1, 3).Select(i => i == level), levels.Level_Points.Select(p => p.activeSelf));
        // The chosen level is written back, so an unset key reads as 1 afterwards.
        Assert.Equal(level, PlayerPrefs.GetInt("LevelSelected"));
    }

    [Fact]
    public void IntroTextIsChosenByLevelAndTypedWordByWord()
    {
        // Level 4 selects its own intro text, and the full sentence below mentions 4.
        PlayerPrefs.SetInt("LevelSelected", 4);
        var go = Make("Intro");
        var text = go.AddComponent<GUIText>();
        go.AddComponent<TypeWriterEffectScript>();
        go.SetActive(true);
        // After 1.6 seconds only the first three words are shown, so the text grows a word at a
        // time. Twenty more seconds is enough for the full text, line breaks included.
        Engine.Run(1.6f);
        Assert.Equal("Our mission in", text.text);
        Engine.Run(20f);
        Assert.Equal("Our mission in this level is to load 4 \n motorbikes in the big truck from the\n manufacturing company.", text.text);
    }

    /// <summary>A MenuButtons GUITexture with one of its button flags set.</summary>
    static MenuButtons MenuButton(string flag, int slot, Action<MenuButtons> setup = null, Transform parent = null)
    {
        var texture = Button(flag, slot, parent);
        texture.texture = new Texture();
        var button = texture.gameObject.AddComponent<MenuButtons>();
        // The flag is set by reflection on the public field with the same name, so every flag
        // string in the tests must match a MenuButtons field exactly. An unknown name makes
        // GetField return null and SetValue throw.
        typeof(MenuButtons).GetField(flag).SetValue(button, true);
        button.ClickTexture = new Texture();
        button.Loading = Make("Loading");
        // The setup callback runs while the object is still inactive, so references such as
        // PauseMenu are in place when the button starts.
        if (setup != null) setup(button);
        texture.gameObject.SetActive(true);
        return button;
    }

    /// <summary>
    /// Each click loads the listed scene and destroys the button. The remaining asserts isolate one
    /// side effect per flag: only PauseBackToMenu sets StartApp, only PlayButton sets Menu, only
    /// BackToMenuButton clears Snow, and Retry, Restart and PauseBackToMenu raise timeScale from 0
    /// to 1.
    /// </summary>
    [Theory]
    [InlineData("RetryButton", "Level3")]
    [InlineData("RestartButton", "Level3")]
    [InlineData("PlayButton", "SelectLevel")]
    [InlineData("BackToMenuButton", "MainMenu")]
    [InlineData("PauseBackToMenu", "Loading")]
    [InlineData("MenuSettingButton", "MenuSetting")]
    [InlineData("NextLevelButton", "MainMenu")]
    public void MenuButtonsLoadTheirScene(string flag, string scene)
    {
        // Level3 is loaded first so that Retry and Restart, which expect Level3, show that they
        // reload the current scene.
        Engine.RegisterScene("Level3", () => LevelScene());
        Application.LoadLevel("Level3");
        Engine.Frame();
        Sounds();
        // showPanels starts true only for NextLevelButton. The assert below then shows that
        // NextLevelButton clears it while BackToMenuButton sets it.
        ShowThePanels.showPanels = flag == "NextLevelButton";
        PlayerPrefs.SetInt("Snow", 1);
        Time.timeScale = 0;
        var button = MenuButton(flag, 0);
        Click(0);
        // A destroyed UnityEngine object converts to false, so this confirms the click removed the
        // button.
        Assert.False(button);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(flag == "BackToMenuButton", ShowThePanels.showPanels);
        Assert.Equal(flag == "PauseBackToMenu" ? 1 : 0, PlayerPrefs.GetInt("StartApp"));
        Assert.Equal(flag == "BackToMenuButton" ? 0 : 1, PlayerPrefs.GetInt("Snow"));
        Assert.Equal(flag == "PlayButton" ? 1 : 0, PlayerPrefs.GetInt("Menu"));
        Assert.Equal(flag == "RetryButton" || flag == "RestartButton" || flag == "PauseBackToMenu" ? 1 : 0, Time.timeScale);
    }

    [Theory]
    [InlineData(-1, true)]
    [InlineData(3, false)]
    public void FreeModeObjectShowsItsFirstChildOnlyInFreeMode(int mode, bool shown)
    {
        if (mode >= 0) PlayerPrefs.SetInt("ModeSelected", mode);
        GameObject child = null;
        // The object is built inside the scene factory so that it exists only after City loads,
        // and the child is captured for the assert. The child starts inactive, so finding it
        // active means the script turned it on.
        Engine.RegisterScene("City", () =>
        {
            var freeMode = Make("FreeMode");
            freeMode.AddComponent<ActiveFreeMode>();
            child = Make("Child", freeMode.transform);
            freeMode.SetActive(true);
        });
        Application.LoadLevel("City");
        Engine.Frame();
        Assert.Equal(shown, child.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestoresTheHud()
    {
        Sounds();
        var hud = Active("HUD");
        var pauseMenu = Active("PauseMenu");
        // The pause menu starts active and is inactive before any click, so the pause button hides
        // it when it starts.
        var pause = MenuButton("PauseUnpauseButton", 0, b => { b.PauseMenu = pauseMenu; b.GameObject_Pause_Resume = new[] { hud }; });
        Assert.False(pauseMenu.activeSelf);
        // RunSound is set to true so the pause click can be seen to clear it.
        RCCCarControllerV2.RunSound = true;
        Click(0);
        Assert.Equal(0, Time.timeScale);
        Assert.True(pauseMenu.activeSelf);
        Assert.False(hud.activeSelf || pause.gameObject.activeSelf || RCCCarControllerV2.RunSound);

        // Resume receives the pause button as Resume_Pause_Button because it has to reactivate
        // that button, which the pause click hid.
        MenuButton("ResumeButton", 1, b => { b.PauseMenu = pauseMenu; b.Resume_Pause_Button = pause.gameObject; b.GameObject_Pause_Resume = new[] { hud }; });
        Click(1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(pauseMenu.activeSelf);
        Assert.True(hud.activeSelf && pause.gameObject.activeSelf && RCCCarControllerV2.RunSound);
    }

    /// <summary>
    /// WhichLevel1 moves only when the finished level is exactly one past it: 2 with level 3
    /// finished becomes 3, but 2 with level 5 stays 2. Finishing level 7 moves WhichLevel2 from 0
    /// to 1 and leaves WhichLevel1 alone, while 4 with level 12 finished stays 4.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 1, 1, 0)]
    [InlineData(2, 0, 3, 3, 0)]
    [InlineData(2, 0, 5, 2, 0)]
    [InlineData(0, 0, 7, 0, 1)]
    [InlineData(0, 4, 12, 0, 4)]
    public void NextLevelUnlocksOnlyTheStepAfterTheSavedProgress(int which1, int which2, int finished, int expected1, int expected2)
    {
        PlayerPrefs.SetInt("WhichLevel1", which1);
        PlayerPrefs.SetInt("WhichLevel2", which2);
        PlayerPrefs.SetInt("LevelSelected", finished);
        MenuButton("NextLevelButton", 0);
        Click(0);
        Assert.Equal(expected1, PlayerPrefs.GetInt("WhichLevel1"));
        Assert.Equal(expected2, PlayerPrefs.GetInt("WhichLevel2"));
    }

    [Fact]
    public void LinkQuitAndRateUsButtons()
    {
        // The buttons sit in slots 0 to 4, 100 pixels apart, so each Click reaches exactly one of
        // them, in order.
        Sounds();
        var ratePanel = Active("RatePanel");
        var rate = MenuButton("RateUsButton", 0);
        MenuButton("MoreGamesButton", 1);
        MenuButton("CloseButton", 2);
        MenuButton("YesButton", 3);
        // NoButton is a child of the rate panel, and clicking it deactivates that parent.
        MenuButton("NoButton", 4, null, ratePanel.transform);
        Click(0);
        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=com.example.roller.coaster", Printed);
        // After a click the rate button is dimmed to an alpha of 0.2.
        Assert.Equal(0.2f, rate.GetComponent<GUITexture>().color.a);
        Click(1);
        Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", Printed);
        // Menu is set to 1 so that the close click can be seen to reset it to 0 while quitting.
        PlayerPrefs.SetInt("Menu", 1);
        Click(2);
        Assert.Contains("Application.Quit", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt("Menu"));
        Click(3);
        Assert.Equal(1, PlayerPrefs.GetInt("ShowRateUsPanel"));
        Assert.Contains("com.example.crazy.chingchi.auto.rickshaw", Printed);
        Click(4);
        Assert.False(ratePanel.activeSelf);
    }

    [Fact]
    public void MusicSoundAndSteeringTogglesFollowTheirTextures()
    {
        // Both statics start false, so after one frame the music and sound buttons show their
        // ClickTexture, which marks off. Steering keeps its normal texture.
        MenuButtons.MusicOn = false;
        MenuButtons.Sound = false;
        Active("Music").AddComponent<AudioSource>();
        var music = MenuButton("MenuMusicOnOffButton", 0);
        var sound = MenuButton("SoundOnOfButton", 1);
        var steering = MenuButton("SteeringAndButtonButton", 2);
        Engine.Frame();
        Assert.Equal(sound.ClickTexture, sound.GetComponent<GUITexture>().texture);
        Assert.Equal(music.ClickTexture, music.GetComponent<GUITexture>().texture);
        Assert.NotEqual(steering.ClickTexture, steering.GetComponent<GUITexture>().texture);
        Click(0);
        Assert.True(MenuButtons.MusicOn);
        Assert.NotEqual(music.ClickTexture, music.GetComponent<GUITexture>().texture);
        Click(0);
        Assert.False(MenuButtons.MusicOn);
        Assert.Equal(music.ClickTexture, music.GetComponent<GUITexture>().texture);
        Click(1);
        Assert.True(MenuButtons.Sound);

        // A press held over two frames flips the steering toggle once.
        Press(2);
        Click(2);
        Assert.Equal(steering.ClickTexture, steering.GetComponent<GUITexture>().texture);
    }

    [Fact]
    public void ResultCanvasesShowByTheirFlagsInPriorityOrder()
    {
        // GameOver_bool is set before the handler starts, yet GameOver stays hidden after the
        // first frame, so a value set that early does not show it.
        CanvasHandler.GameOver_bool = true;
        var handler = Make("Canvases").AddComponent<CanvasHandler>();
        handler.GameComplete = Make("GameComplete");
        handler.GameOver = Make("GameOver");
        handler.Quit = Make("Quit");
        handler.Setting = Make("Setting");
        var hud = Active("HUD");
        handler.CanvasesWhichYouWantToDisable = new[] { hud };
        handler.gameObject.SetActive(true);
        Engine.Frame();
        Assert.False(handler.GameOver.activeSelf);

        CanvasHandler.Setting_bool = true;
        Engine.PressKey(KeyCode.G);
        Engine.Frame();
        // G shows Quit while Setting stays hidden, even though Setting_bool is true.
        Assert.True(handler.Quit.activeSelf);
        Assert.False(handler.Setting.activeSelf);
        // C shows GameComplete and deactivates every object in CanvasesWhichYouWantToDisable.
        Engine.PressKey(KeyCode.C);
        Engine.Frame();
        Assert.True(handler.GameComplete.activeSelf);
        Assert.False(hud.activeSelf);
        // Setting GameOver_bool now shows GameOver on the next frame, even with GameComplete
        // already up.
        CanvasHandler.GameOver_bool = true;
        Engine.Frame();
        Assert.True(handler.GameOver.activeSelf);
    }

    [Fact]
    public void StartScreenHoldsTheRideUntilPressed()
    {
        var canvas = Active("RCCCanvas");
        var gas = Active("Gas", canvas.transform).AddComponent<Image>();
        var speed = Active("KMH", canvas.transform).AddComponent<Image>();
        var hud = Active("HUD");
        var truck = Active("Truck");
        truck.AddComponent<Rigidbody>();
        var screen = Active("StartScreen");
        var start = Button("Start", 0, screen.transform);
        var script = start.gameObject.AddComponent<EnableAndDisableCanvas>();
        script.CanvasObj = new[] { canvas, hud };
        script.Trucks = new[] { truck };
        start.gameObject.SetActive(true);
        // Time starts frozen so the press can be seen to restore it to 1.
        Time.timeScale = 0;
        Engine.Frame();
        // Before the press, the gas and speed images and the HUD are off, the canvas stays on, and
        // the truck is kinematic.
        Assert.False(gas.enabled || speed.enabled || hud.activeSelf);
        Assert.True(canvas.activeSelf && truck.GetComponent<Rigidbody>().isKinematic);

        // One press starts the ride: time runs, gas and the HUD return, the start screen hides and
        // the truck is freed. The speed image stays off.
        Press(0);
        Assert.Equal(1, Time.timeScale);
        Assert.True(gas.enabled && hud.activeSelf);
        Assert.False(speed.enabled || screen.activeSelf || truck.GetComponent<Rigidbody>().isKinematic);
    }
}
