/*
 * Drives the menu canvas. On load it hides every panel and reopens the one named by the stored
 * PanelNumber preference, and after that its buttons swap panels, load scenes, show ads and start
 * purchases. The state linking these steps is kept in PlayerPrefs keys such as ModeSelected,
 * RemoveAds, ZooEnv and City rather than in fields, so values written by these handlers decide
 * what Awake and Update show later.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasPanelHandler : MonoBehaviour
{

    //CityLevelHandling
    public GameObject LoadingPanel;
    public GameObject MainMenuPanel;
    public GameObject FreeAndLevel_Mode_Selection;
    public GameObject Mode_Selection;
    public GameObject ModeLevel_City;
    public GameObject ModeLevel_Zoo;
    public GameObject ModeLevel_Mountain;

    //Environment Button
    public GameObject ZooMode;
    public GameObject MountainMode;

    //NoAds
    public GameObject NoAdsButton;

    /// <summary>
    /// Set in Awake, so it refers to the most recently woken handler.
    /// </summary>
    public static CanvasPanelHandler Instance;

    void Awake()
    {
        Instance = this;

        // Every panel starts hidden, so the PanelNumber chain below opens at most one of them.
        LoadingPanel.gameObject.SetActive(false);
        MainMenuPanel.gameObject.SetActive(false);
        FreeAndLevel_Mode_Selection.gameObject.SetActive(false);
        Mode_Selection.gameObject.SetActive(false);
        ModeLevel_City.gameObject.SetActive(false);
        ModeLevel_Zoo.gameObject.SetActive(false);
        ModeLevel_Mountain.gameObject.SetActive(false);


        //Panel Handling //
        if (PlayerPrefs.GetInt("PanelNumber") == 0)
        {
            LoadingPanel.gameObject.SetActive(true);

        }

        else if (PlayerPrefs.GetInt("PanelNumber") == 1)
        {
            MainMenuPanel.gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("PanelNumber") == 2)
        {
            FreeAndLevel_Mode_Selection.gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("PanelNumber") == 4)
        {
            ModeLevel_City.gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("PanelNumber") == 5)
        {
            ModeLevel_Zoo.gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("PanelNumber") == 6)
        {
            ModeLevel_Mountain.gameObject.SetActive(true);
        }
        //NoAdsHandling//
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            NoAdsButton.gameObject.SetActive(false);
        }

        //Mode Selection Handling

        if (PlayerPrefs.GetInt("ModeSelected") == 3)
        {
            FreeAndLevel_Mode_Selection.gameObject.SetActive(true);
        }


    }

    void Start()
    {

    }

    public void PlayButton()
    {
        SoundEffectsHelper.Instance.ButtonClickSoundEffect();
        Application.LoadLevel("Selection");
    }

    public void Mode()
    {
        SoundEffectsHelper.Instance.ButtonClickSoundEffect();
        FreeAndLevel_Mode_Selection.gameObject.SetActive(false);
        Mode_Selection.gameObject.SetActive(true);


    }
    public void NoAds()
    {
        // The flag is saved and the button hidden only when the Buy call returns true.
        if (Billing.Store.Buy("remove_ads"))
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
            NoAdsButton.gameObject.SetActive(false);
        }
    }

    public void CityLevel()
    {
        SoundEffectsHelper.Instance.ButtonClickSoundEffect();
        // Unless City is 1, the tap only plays the click sound.
        if(PlayerPrefs.GetInt("City")==1)
        {
        PlayerPrefs.SetInt("ModeSelected", 1);
        Mode_Selection.gameObject.SetActive(false);
        ModeLevel_City.gameObject.SetActive(true);
        }
    }

    public void ZooLevel()
    {
        SoundEffectsHelper.Instance.ButtonClickSoundEffect();
        PlayerPrefs.SetInt("ModeSelected", 2);
            Mode_Selection.gameObject.SetActive(false);
            ModeLevel_Zoo.gameObject.SetActive(true);
     
    }

    public void MountainLevel()
    {
        SoundEffectsHelper.Instance.ButtonClickSoundEffect();
        // The unlock check compares the button's current sprite with the unlocked sprite by
        // reference, so the Mountain panel opens only once that sprite has been assigned to the
        // button.
        if (MountainMode.GetComponent<Image>().sprite == ModeButtonHandler.Instance.MountainUnlock)
        {
            PlayerPrefs.SetInt("ModeSelected", 4);
            Mode_Selection.gameObject.SetActive(false);
            ModeLevel_Mountain.gameObject.SetActive(true);
        }
    }
    public void FreeMode()
    {
        PlayerPrefs.SetInt("ModeSelected", 3);
        // Stores level 9 as the city level to play, then loads the City scene.
        PlayerPrefs.SetInt("CityLevel_Selected", 9);
        Application.LoadLevel("City");
    }

    public void FreeModeLevel_Back()
    {
        // Each back button shows an ad and then loads another, unless RemoveAds is 1.
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
        StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd();
        }
        SoundEffectsHelper.Instance.ButtonClickSoundEffect();
        Application.LoadLevel("Selection");
    }

    public void Mode_Back()
    {
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
        StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd();
        }

        SoundEffectsHelper.Instance.ButtonClickSoundEffect();
       
            FreeAndLevel_Mode_Selection.gameObject.SetActive(true);
            Mode_Selection.gameObject.SetActive(false);
    
    }

    public void LevelSelection_Back()
    {
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
        StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd();
        }


        SoundEffectsHelper.Instance.ButtonClickSoundEffect();

        Mode_Selection.gameObject.SetActive(true);
        ModeLevel_City.gameObject.SetActive(false);
        ModeLevel_Zoo.gameObject.SetActive(false);
        ModeLevel_Mountain.gameObject.SetActive(false);
    
        
        
    }

    public void Update()
    {

        // This is polled every frame, so a ZooEnv flag set by ZooBuy changes the Zoo button's
        // sprite on the next frame, and nothing here changes it back.
        if (PlayerPrefs.GetInt("ZooEnv") == 1)
        {
            ZooMode.GetComponent<Image>().sprite = ModeButtonHandler.Instance.ZooUnlock;
        }

    }

    public void ZooBuy()
    {
        // ZooEnv is stored only when the Buy call returns true, and the sprite swap is left to
        // Update.
        if (Billing.Store.Buy("zoo_environment"))
        {
            PlayerPrefs.SetInt("ZooEnv", 1);
        }
    }
}
