/*
 * Tests the coaster selection screen: the carousel that shows one of five coaster objects at a
 * time, the SelectCoster handlers that select, unlock by Facebook, purchase or rewarded video and
 * leave the scene, the lock overlay, the vehicle choice and the stage buttons. Each test builds
 * the objects it needs on slotted buttons, drives them through Click, Press or direct handler
 * calls, and reads the outcome from which objects are active, the static indexes, PlayerPrefs keys
 * and the loaded level name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 7 to 11: the coaster carousel, its select and unlock buttons, vehicles and stages.</summary>
public class SelectionTests : GameTest
{
    /// <summary>
    /// Coster1 to Coster5 sit at indexes 0 to 4 and are shared by every carousel built in a test.
    /// </summary>
    readonly GameObject[] costers;
    readonly GameObject lockText, addText, selectButton, buyButton, faceBookButton;

    // Built after GameTest has reset the engine.
    public SelectionTests()
    {
        costers = Enumerable.Range(1, 5).Select(i => Active("Coster" + i)).ToArray();
        lockText = Active("LockText");
        addText = Active("AddText");
        selectButton = Active("Select");
        buyButton = Active("Buy");
        faceBookButton = Active("FaceBook");
        Sounds();
        // The rewarded video test reads its unlock messages from this Text.
        addText.AddComponent<Text>();
        foreach (var coster in costers)
        {
            // Each coaster carries an Animation for its CosterDeactive clip and an AudioSource
            // that the carousel turns on and off.
            coster.AddComponent<Animation>();
            coster.AddComponent<AudioSource>();
        }
    }

    /// <summary>A carousel button: the next or previous arrow with its SelectCoster beside it.</summary>
    Button_Which_Show_Coster_OneByOne Carousel(int slot, bool next)
    {
        // SelectCoster sits on the same object as the carousel, and the next and prev flags decide
        // which way a click steps.
        var button = Button(next ? "Next" : "Prev", slot).gameObject;
        var select = button.AddComponent<SelectCoster>();
        select.LockText = lockText;
        select.AddTextObj = addText;
        var carousel = button.AddComponent<Button_Which_Show_Coster_OneByOne>();
        carousel.Coster1 = costers[0];
        carousel.Coster2 = costers[1];
        carousel.Coster3 = costers[2];
        carousel.Coster4 = costers[3];
        carousel.Coster5 = costers[4];
        carousel.LockText = lockText;
        carousel.SelectButton = selectButton;
        carousel.BuyButton = buyButton;
        carousel.FaceBookButton = faceBookButton;
        carousel.NextButton_bool = next;
        carousel.PrevButton_bool = !next;
        button.SetActive(true);
        return carousel;
    }

    /// <summary>
    /// Index of the first active coaster, or -1 when none is active, as Array.FindIndex returns.
    /// </summary>
    int Shown() { return System.Array.FindIndex(costers, c => c.activeSelf); }

    [Fact]
    public void CarouselStepsThroughAllFiveCoastersAndWraps()
    {
        // A next button in slot 0 and a prev button in slot 1; only the first coaster is shown at
        // start, and its sound is off within 3 seconds.
        Carousel(0, true);
        Carousel(1, false);
        Assert.Equal(0, Shown());
        Assert.Single(costers, c => c.activeSelf);
        Engine.Run(3f);
        Assert.False(costers[0].GetComponent<AudioSource>().enabled);

        // Each next click plays the click sound and the old coaster's CosterDeactive clip and
        // keeps the old coaster shown; one second later coaster k is shown with its sound on and
        // CosterSelectedIndex at k.
        for (int k = 1; k <= 4; k++)
        {
            Click(0);
            Assert.True(ClickPlayed());
            Assert.True(costers[k - 1].GetComponent<Animation>().IsPlaying("CosterDeactive"));
            Assert.Equal(k - 1, Shown());
            Engine.Run(1f);
            Assert.Equal(k, Shown());
            Assert.Equal(k, Button_Which_Show_Coster_OneByOne.CosterSelectedIndex);
            Assert.True(costers[k].GetComponent<AudioSource>().enabled);
        }
        // The last coaster's sound is off again 2.7 seconds after it was seen on.
        Engine.Run(2.7f);
        Assert.False(costers[4].GetComponent<AudioSource>().enabled);

        // Next from the fifth coaster wraps to the first, and prev from the first wraps back to
        // the fifth, index 4.
        Click(0);
        Engine.Run(1f);
        Assert.Equal(0, Shown());
        Click(1);
        Engine.Run(1f);
        Assert.Equal(4, Shown());
        Assert.Equal(4, Button_Which_Show_Coster_OneByOne.CosterSelectedIndex);
    }

    [Fact]
    public void SelectingTheUnlockedCoasterOpensTheModePanel()
    {
        Carousel(0, true);
        Assert.True(selectButton.activeSelf);
        Assert.False(buyButton.activeSelf || faceBookButton.activeSelf || lockText.activeSelf);
        // A separate select button in slot 2; pressing it while the first coaster is shown selects
        // coaster 1, stores Coster1 as 1 and sends the main menu to panel 2.
        var button = Button("SelectButton", 2).gameObject.AddComponent<SelectCoster>();
        button.SelectButton_bool = true;
        button.gameObject.SetActive(true);
        Press(2);
        Assert.Equal(1, SelectCoster.SelectedCoster);
        Assert.Equal(1, PlayerPrefs.GetInt("Coster1"));
        Assert.Equal(2, PlayerPrefs.GetInt("PanelNumber"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LockedCoasterNeitherSelectsNorLoadsUntilUnlocked()
    {
        var select = Carousel(0, true).GetComponent<SelectCoster>();
        // With CounterForCoster at 1 the handlers act on the Coster2 key; that coaster is locked,
        // so select changes nothing and no level loads.
        SelectCoster.SelectedCoster = 0;
        Button_Which_Show_Coster_OneByOne.CounterForCoster = 1;
        select.InApp_Facebook_Select();
        Assert.True(lockText.activeSelf && faceBookButton.activeSelf);
        Assert.False(selectButton.activeSelf);
        select.SelectButton();
        Engine.Frame();
        Assert.Equal(0, SelectCoster.SelectedCoster);
        Assert.Equal("", Application.loadedLevelName);

        // The Facebook handler unlocks it and swaps the Facebook button for the select button.
        select.FacebookButton();
        Assert.Equal(1, PlayerPrefs.GetInt("Coster2"));
        Assert.True(selectButton.activeSelf);
        Assert.False(faceBookButton.activeSelf);

        // Counter 3 maps to Coster4 in the same way: after buying it, select sets SelectedCoster
        // to 4, one above the counter.
        Button_Which_Show_Coster_OneByOne.CounterForCoster = 3;
        select.BuyButton();
        Assert.Equal(1, PlayerPrefs.GetInt("Coster4"));
        select.SelectButton();
        Assert.Equal(4, SelectCoster.SelectedCoster);
    }

    [Fact]
    public void RewardedVideoUnlocksOnlyWhenWatchedToTheEnd()
    {
        var carousel = Carousel(0, true);
        var select = carousel.GetComponent<SelectCoster>();
        // With the rewarded flag on and the next flag off, a click on slot 0 asks for the video
        // for counter 2, the Coster3 key, while the ad is not ready.
        select.RewardedButton_bool = true;
        carousel.NextButton_bool = false;
        Button_Which_Show_Coster_OneByOne.CounterForCoster = 2;
        Click(0);
        Assert.Equal("Sorry Ad is not Available", addText.GetComponent<Text>().text);

        // Skipped and failed results show a message or unlock nothing; only a finished video sets
        // Coster3 and shows the select button.
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Skipped;
        select.RwardedVideoButton_Coster3();
        Assert.Equal("YOU SKIPPED THE ADD", addText.GetComponent<Text>().text);
        Advertisement.result = ShowResult.Failed;
        select.RwardedVideoButton_Coster5();
        Assert.Equal(0, PlayerPrefs.GetInt("Coster3") + PlayerPrefs.GetInt("Coster5"));

        Advertisement.result = ShowResult.Finished;
        Click(0);
        Assert.Equal(1, PlayerPrefs.GetInt("Coster3"));
        Assert.True(selectButton.activeSelf);
    }

    [Fact]
    public void BackReturnsToTheMainMenuPanel()
    {
        Carousel(0, true).GetComponent<SelectCoster>().Back_From_Selection();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("PanelNumber"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void LockOverlayShowsWhileTheShownCoasterIsLocked()
    {
        var overlay = Button("Lock", 5);
        var lockTexture = new Texture();
        overlay.gameObject.AddComponent<Lock_And_Unlock_Coster>().Lock = lockTexture;
        overlay.gameObject.SetActive(true);
        // CosterSelectedIndex 2 reads the Coster3 key: the overlay shows the lock texture until
        // that key is 1, and index 4 shows it again.
        Button_Which_Show_Coster_OneByOne.CosterSelectedIndex = 2;
        Engine.Frame();
        Assert.Equal(lockTexture, overlay.texture);
        PlayerPrefs.SetInt("Coster3", 1);
        Engine.Frame();
        Assert.Null(overlay.texture);
        Button_Which_Show_Coster_OneByOne.CosterSelectedIndex = 4;
        Engine.Frame();
        Assert.Equal(lockTexture, overlay.texture);
    }

    [Fact]
    public void VehicleChoiceIsStoredOneHotAndOpensTheCity()
    {
        // Lion clears the vehicle set earlier, so exactly one of the five keys is 1.
        PlayerPrefs.SetInt("DisneyCar", 1);
        Active("Vehicles").AddComponent<CosterSelection>().Lion();
        Engine.Frame();
        Assert.Equal(new[] { 0, 0, 1, 0, 0 }, new[] { "DisneyCar", "FighterJet", "Lion", "Horse", "Dear" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal("City", Application.loadedLevelName);
    }

    /// <summary>Fifteen stage buttons in slots 0 to 14, on an object whose name picks the progress key.</summary>
    static StagesEnables1 Stages(string name)
    {
        // Stage i is the button in slot i, and each stage gets its own texture.
        var stages = Make(name).AddComponent<StagesEnables1>();
        stages.StagesObjects = Enumerable.Range(0, 15).Select(i => { var b = Button("Stage" + i, i); b.gameObject.SetActive(true); return b.transform; }).ToArray();
        stages.LookTexture = new Texture();
        stages.StageTexture = Enumerable.Range(0, 15).Select(i => new Texture()).ToArray();
        stages.Enable = Make("Enable");
        stages.Disable = Make("Disable");
        stages.gameObject.SetActive(true);
        // A frame runs so the component has applied its textures from the stored progress before
        // the tests read them.
        Engine.Frame();
        return stages;
    }

    [Fact]
    public void UnlockedStageStoresItsLevelAndLoadsTheNextScene()
    {
        // With Snow progress at 1, stage 1 shows its own texture, stage 2 shows the lock texture,
        // and the Menu key is set to 1.
        PlayerPrefs.SetInt("WhichLevel1", 1);
        PlayerPrefs.SetInt("Snow", 1);
        ShowThePanels.showPanels = false;
        var stages = Stages("Snow");
        Assert.Equal(stages.StageTexture[1], stages.StagesObjects[1].GetComponent<GUITexture>().texture);
        Assert.Equal(stages.LookTexture, stages.StagesObjects[2].GetComponent<GUITexture>().texture);
        Assert.Equal(1, PlayerPrefs.GetInt("Menu"));

        // Pressing stage 1 stores LevelSelected 2, the slot plus one, dims the button to alpha
        // 0.4, requests an ad and, with showPanels off, loads the level scene.
        Press(1);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSelected"));
        Assert.Equal(0.4f, stages.StagesObjects[1].GetComponent<GUITexture>().color.a);
        Assert.Contains("StartApp: ad requested", Printed);
        Assert.True(stages.Enable.activeSelf && !stages.Disable.activeSelf);
        Assert.Equal("Chingchi", Application.loadedLevelName);
    }

    [Fact]
    public void HillStagesReadTheirOwnProgressAndOpenCarSelection()
    {
        // The Hill object leaves stage 1 locked even with WhichLevel1 at 5; stage 0 stores 7 and,
        // with showPanels on, car selection loads.
        PlayerPrefs.SetInt("WhichLevel1", 5);
        ShowThePanels.showPanels = true;
        var stages = Stages("Hill");
        Assert.Equal(stages.LookTexture, stages.StagesObjects[1].GetComponent<GUITexture>().texture);
        Press(0);
        Assert.Equal(7, PlayerPrefs.GetInt("LevelSelected"));
        Assert.Equal("CarSelection", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    public void LockedStagesDoNothingEvenWhenTheOneBeforeIsOpen(int open)
    {
        // For open 6, presses on slots 7 to 14 change nothing and request no ad; slot 6 then
        // stores 7.
        PlayerPrefs.SetInt("WhichLevel1", open);
        Stages("Snow");
        for (int slot = open + 1; slot < 15; slot++) Press(slot);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelSelected"));
        Assert.Equal("", Application.loadedLevelName);
        Assert.DoesNotContain("StartApp", Printed);
        Press(open);
        Assert.Equal(open + 1, PlayerPrefs.GetInt("LevelSelected"));
    }
}
