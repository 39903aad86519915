/*
 * Exercises the main-menu scripts: CanvasPanelHandler panel switching and purchases,
 * ModeButtonHandler unlock sprites, the LevelButtonHandler level grid, and AdsManager's choice of
 * ad network. MainMenu and LevelSelect build objects inactive, wire their fields, then activate
 * them so startup code sees a complete setup. Tests call the handlers' public methods directly
 * instead of clicking. They check the active panels, PlayerPrefs keys, printed ad and store lines,
 * and the loaded scene. Scene loads take effect only after the next Engine.Frame, which is why
 * each load is followed by a frame before loadedLevelName is read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 2 to 6 of the main menu: panels, buttons, purchases, mode sprites and level select.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// The Image lets tests read and set the sprite that marks a button as locked or unlocked.
    /// </summary>
    static GameObject ImageObject(string name)
    {
        var go = Active(name);
        go.AddComponent<Image>();
        return go;
    }

    /// <summary>The main menu's canvas and mode buttons, woken as the scene loads.</summary>
    static CanvasPanelHandler MainMenu()
    {
        // The sound helper comes first because menu actions play the click through
        // SoundEffectsHelper.Instance, which ClickPlayed checks.
        Sounds();
        var modes = Make("ModeButtons").AddComponent<ModeButtonHandler>();
        modes.Zoo = ImageObject("Zoo");
        modes.Mountain = ImageObject("Mountain");
        modes.ZooUnlock = new Sprite();
        modes.MountainUnlock = new Sprite();
        modes.gameObject.SetActive(true);
        var menu = Make("Canvas").AddComponent<CanvasPanelHandler>();
        menu.LoadingPanel = Active("LoadingPanel");
        menu.MainMenuPanel = Active("MainMenuPanel");
        menu.FreeAndLevel_Mode_Selection = Active("FreeAndLevel");
        menu.Mode_Selection = Active("Mode_Selection");
        menu.ModeLevel_City = Active("ModeLevel_City");
        menu.ModeLevel_Zoo = Active("ModeLevel_Zoo");
        menu.ModeLevel_Mountain = Active("ModeLevel_Mountain");
        // ZooMode and MountainMode are the same Image objects the mode handler updates, so sprites
        // set there are what the canvas reads when it decides whether a mode is unlocked.
        menu.ZooMode = modes.Zoo;
        menu.MountainMode = modes.Mountain;
        menu.NoAdsButton = Active("NoAdsButton");
        menu.gameObject.SetActive(true);
        return menu;
    }

    static string[] Shown(CanvasPanelHandler m)
    {
        // Active panels are listed in a fixed order, so each assert compares the exact set.
        // NoAdsButton is left out and checked on its own.
        return new[] { m.LoadingPanel, m.MainMenuPanel, m.FreeAndLevel_Mode_Selection, m.Mode_Selection, m.ModeLevel_City, m.ModeLevel_Zoo, m.ModeLevel_Mountain }
            .Where(p => p.activeSelf).Select(p => p.name).ToArray();
    }

    /// <summary>
    /// Each stored PanelNumber leaves exactly one panel active. With no RemoveAds key, the NoAds
    /// button stays visible.
    /// </summary>
    [Theory]
    [InlineData(0, "LoadingPanel")]
    [InlineData(1, "MainMenuPanel")]
    [InlineData(2, "FreeAndLevel")]
    [InlineData(4, "ModeLevel_City")]
    [InlineData(5, "ModeLevel_Zoo")]
    [InlineData(6, "ModeLevel_Mountain")]
    public void MainMenuShowsOnlyTheStoredPanel(int panelNumber, string panel)
    {
        PlayerPrefs.SetInt("PanelNumber", panelNumber);
        var menu = MainMenu();
        Assert.Equal(new[] { panel }, Shown(menu));
        Assert.True(menu.NoAdsButton.activeSelf);
    }

    /// <summary>
    /// RemoveAds 1 hides the NoAds button, and ModeSelected 3 adds FreeAndLevel on top of stored
    /// panel 1.
    /// </summary>
    [Fact]
    public void MainMenuHidesNoAdsAndShowsFreeModeFromStoredChoices()
    {
        PlayerPrefs.SetInt("PanelNumber", 1);
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.SetInt("ModeSelected", 3);
        var menu = MainMenu();
        Assert.False(menu.NoAdsButton.activeSelf);
        Assert.Equal(new[] { "MainMenuPanel", "FreeAndLevel" }, Shown(menu));
    }

    [Fact]
    public void MainMenuButtonsOpenPanelsAndScenes()
    {
        PlayerPrefs.SetInt("PanelNumber", 2);
        var menu = MainMenu();
        menu.Mode();
        Assert.True(ClickPlayed());
        Assert.Equal(new[] { "Mode_Selection" }, Shown(menu));
        // ZooLevel opens the Zoo level panel and stores mode 2 without any unlock key set.
        menu.ZooLevel();
        Assert.Equal(2, PlayerPrefs.GetInt("ModeSelected"));
        Assert.Equal(new[] { "ModeLevel_Zoo" }, Shown(menu));
        menu.LevelSelection_Back();
        Assert.Equal(new[] { "Mode_Selection" }, Shown(menu));
        menu.Mode_Back();
        Assert.Equal(new[] { "FreeAndLevel" }, Shown(menu));
        // One of the back steps requests an ad because RemoveAds is unset; the test further down
        // shows the opposite case.
        Assert.Contains("StartApp: ad requested", Printed);

        // FreeMode stores mode 3 and city level 9, then City loads after a frame.
        menu.FreeMode();
        Engine.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("ModeSelected"));
        Assert.Equal(9, PlayerPrefs.GetInt("CityLevel_Selected"));
        Assert.Equal("City", Application.loadedLevelName);

        // PlayButton and FreeModeLevel_Back both load Selection.
        MainMenu().PlayButton();
        Engine.Frame();
        Assert.Equal("Selection", Application.loadedLevelName);
        MainMenu().FreeModeLevel_Back();
        Engine.Frame();
        Assert.Equal("Selection", Application.loadedLevelName);
    }

    [Fact]
    public void CityAndMountainLevelsOpenOnlyWhenUnlocked()
    {
        PlayerPrefs.SetInt("PanelNumber", 2);
        var menu = MainMenu();
        menu.Mode();
        // With no City key and no unlock sprite on Mountain, both calls leave Mode_Selection shown
        // and ModeSelected at 0.
        menu.CityLevel();
        menu.MountainLevel();
        Assert.Equal(new[] { "Mode_Selection" }, Shown(menu));
        Assert.Equal(0, PlayerPrefs.GetInt("ModeSelected"));

        PlayerPrefs.SetInt("City", 1);
        menu.CityLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("ModeSelected"));
        Assert.Equal(new[] { "ModeLevel_City" }, Shown(menu));

        menu.LevelSelection_Back();
        // Mountain is unlocked when its Image shows MountainUnlock, not by a key. Selecting it
        // then stores mode 4.
        menu.MountainMode.GetComponent<Image>().sprite = ModeButtonHandler.Instance.MountainUnlock;
        menu.MountainLevel();
        Assert.Equal(4, PlayerPrefs.GetInt("ModeSelected"));
        Assert.Equal(new[] { "ModeLevel_Mountain" }, Shown(menu));

        // Back in the menu after a mountain ride, only the stored panel opens.
        PlayerPrefs.SetInt("PanelNumber", 1);
        Assert.Equal(new[] { "MainMenuPanel" }, Shown(MainMenu()));
    }

    [Fact]
    public void BackButtonsShowNoAdOnceAdsAreRemoved()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        var menu = MainMenu();
        menu.Mode_Back();
        menu.LevelSelection_Back();
        menu.FreeModeLevel_Back();
        // With RemoveAds set, none of the three back actions prints any ad-network line.
        Assert.DoesNotContain("StartApp", Printed);
    }

    [Fact]
    public void PurchasesStoreOnlyWhatWasPaidFor()
    {
        var menu = MainMenu();
        // While Billing.Store.paid is false, neither purchase writes its key and the NoAds button
        // stays. Once paid, NoAds stores RemoveAds and hides its button, and ZooBuy stores ZooEnv.
        menu.NoAds();
        menu.ZooBuy();
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Equal(0, PlayerPrefs.GetInt("ZooEnv"));
        Assert.True(menu.NoAdsButton.activeSelf);

        Billing.Store.paid = true;
        menu.NoAds();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(menu.NoAdsButton.activeSelf);
        menu.ZooBuy();
        Assert.Equal(1, PlayerPrefs.GetInt("ZooEnv"));
    }

    [Fact]
    public void ModeButtonsShowUnlockedSprites()
    {
        // MountainMode 1 gives Mountain its unlock sprite at start, while Zoo stays locked.
        PlayerPrefs.SetInt("MountainMode", 1);
        var menu = MainMenu();
        var modes = ModeButtonHandler.Instance;
        Assert.NotEqual(modes.ZooUnlock, modes.Zoo.GetComponent<Image>().sprite);
        Assert.Equal(modes.MountainUnlock, modes.Mountain.GetComponent<Image>().sprite);

        // Zoo unlocks once City is set and a frame passes, so the check runs every frame and not
        // only at start.
        PlayerPrefs.SetInt("City", 1);
        Engine.Frame();
        Assert.Equal(modes.ZooUnlock, modes.Zoo.GetComponent<Image>().sprite);

        // The sprite is cleared and ModeButtonHandler is deactivated, yet ZooEnv restores the
        // sprite. The menu canvas, whose ZooMode is this same object, applies it.
        modes.Zoo.GetComponent<Image>().sprite = null;
        modes.gameObject.SetActive(false);
        PlayerPrefs.SetInt("ZooEnv", 1);
        Engine.Frame();
        Assert.Equal(modes.ZooUnlock, menu.ZooMode.GetComponent<Image>().sprite);
    }

    static LevelButtonHandler LevelSelect(Sprite locked)
    {
        // AdsManager is created first because choosing an unlocked level shows an interstitial
        // through it.
        Make("Ads").AddComponent<AdsManager>().gameObject.SetActive(true);
        var levels = Make("Levels").AddComponent<LevelButtonHandler>();
        levels.LockTexture = locked;
        levels.LevelsTexture = Enumerable.Range(0, 10).Select(i => new Sprite { name = "Level" + i }).ToArray();
        levels.CityLevels = Enumerable.Range(0, 10).Select(i => ImageObject("City" + i)).ToArray();
        levels.ZooLevels = Enumerable.Range(0, 10).Select(i => ImageObject("Zoo" + i)).ToArray();
        levels.MountainLevels = Enumerable.Range(0, 10).Select(i => ImageObject("Mountain" + i)).ToArray();
        // All 30 buttons start on the locked sprite, and the ten level sprites, indexed 0 to 9,
        // replace it as levels unlock.
        foreach (var button in levels.CityLevels.Concat(levels.ZooLevels).Concat(levels.MountainLevels))
            button.GetComponent<Image>().sprite = locked;
        levels.LoadingPanels = new[] { Make("Loading1"), Make("Loading2") };
        levels.CityLevel_Canvas = Active("CityCanvas");
        levels.ZooLevel_Canvas = Active("ZooCanvas");
        levels.Mountain_Canvas = Active("MountainCanvas");
        levels.gameObject.SetActive(true);
        return levels;
    }

    [Fact]
    public void LevelSelectUnlocksFromCountsAndOpensUnlockedLevels()
    {
        var locked = new Sprite();
        // With ZooLevel_Completed 3, Zoo index 2 gets LevelsTexture[2] and index 3 stays locked.
        // With CityLevel_Completed 4, City index 3 gets LevelsTexture[3] and index 4 stays locked.
        PlayerPrefs.SetInt("ZooLevel_Completed", 3);
        PlayerPrefs.SetInt("CityLevel_Completed", 4);
        var levels = LevelSelect(locked);
        Assert.Equal(locked, levels.CityLevels[0].GetComponent<Image>().sprite);
        Assert.Equal(levels.LevelsTexture[3], levels.CityLevels[3].GetComponent<Image>().sprite);
        Assert.Equal(locked, levels.CityLevels[4].GetComponent<Image>().sprite);
        Assert.Equal(levels.LevelsTexture[2], levels.ZooLevels[2].GetComponent<Image>().sprite);
        Assert.Equal(locked, levels.ZooLevels[3].GetComponent<Image>().sprite);

        // ZooLevel_3 uses button index 2, which is unlocked. It stores 3, hides all three
        // canvases, shows both loading panels and asks for an ad, and Zoo loads one frame later.
        levels.ZooLevel_3();
        Assert.Equal(3, PlayerPrefs.GetInt("ZooLevel_Selected"));
        Assert.False(levels.CityLevel_Canvas.activeSelf || levels.ZooLevel_Canvas.activeSelf || levels.Mountain_Canvas.activeSelf);
        Assert.True(levels.LoadingPanels.All(p => p.activeSelf));
        // Every ad-availability flag was reset, so the request finds nothing to show.
        Assert.Contains("StartApp: no ad to show", Printed);
        Engine.Frame();
        Assert.Equal("Zoo", Application.loadedLevelName);

        levels = LevelSelect(locked);
        // A Mountain button counts as unlocked by its sprite, so giving index 5 its level sprite
        // lets MountainLevel_6 through.
        levels.MountainLevels[5].GetComponent<Image>().sprite = levels.LevelsTexture[5];
        levels.MountainLevel_6();
        Assert.Equal(6, PlayerPrefs.GetInt("MountainLevel_Selected"));
        Engine.Frame();
        Assert.Equal("Mountain", Application.loadedLevelName);
    }

    [Fact]
    public void LockedLevelButtonsDoNothing()
    {
        // Every button stays on the locked sprite, so none of these calls stores a selection,
        // hides a canvas, requests an ad or loads a scene.
        var levels = LevelSelect(new Sprite());
        levels.CityLevel_1();
        levels.ZooLevel_4();
        levels.MountainLevel_1();
        levels.MountainLevel_7();
        Engine.Frame();
        Assert.Equal("", Application.loadedLevelName);
        Assert.True(levels.CityLevel_Canvas.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("ZooLevel_Selected"));
        Assert.DoesNotContain("StartApp", Printed);
    }

    [Fact]
    public void InterstitialComesFromTheFirstNetworkThatHasOne()
    {
        var ads = Active("Ads").AddComponent<AdsManager>();
        // With only the interstitial flag of the first network set, that network shows the ad.
        // Once Advertisement.ready is also set, the next call goes to Unity Ads instead, so Unity
        // Ads is tried before it. The third network is never reached.
        Heyzap.HZInterstitialAd.available = true;
        ads.ShowInterstitial();
        Assert.Contains("Heyzap: interstitial ad shown", Printed);
        Advertisement.ready = true;
        ads.ShowInterstitial();
        Assert.Contains("Unity Ads: ad shown", Printed);
        Assert.DoesNotContain("StartApp", Printed);
    }
}
