/*
 * Runs a level-select screen for three modes, City, Zoo and Mountain, with ten buttons each. Awake
 * clears the three selected-level keys and swaps City and Zoo buttons from index 1 up to the
 * stored completed count to their level sprites. Each click handler treats its button's current
 * Image sprite as the lock state. If that sprite is anything other than LockTexture, the handler
 * calls ShowInterstitial_Ad, stores the 1-based level number under the mode's _Selected key and
 * then loads that mode's scene. Mountain buttons keep whatever sprites they already have, because
 * Awake does not touch them.
 */
using UnityEngine;

public class LevelButtonHandler : MonoBehaviour {

    /// <summary>
    /// Level buttons, one per level: level N is at index N-1, so the click handlers need ten
    /// entries. CityLevels and ZooLevels also need entries up to one below their completed count
    /// for Awake's loops.
    /// </summary>
    public GameObject[] CityLevels;
    public GameObject[] ZooLevels;
    public GameObject[] MountainLevels;

    /// <summary>
    /// Compared by reference against a button's current sprite; a button showing any other sprite
    /// counts as unlocked.
    /// </summary>
    public Sprite LockTexture;
    /// <summary>
    /// Shared by City and Zoo buttons and indexed like them, so Awake gives button i the sprite
    /// LevelsTexture[i].
    /// </summary>
    public Sprite[] LevelsTexture;

    /// <summary>
    /// ShowInterstitial_Ad activates every panel here, in array order.
    /// </summary>
    public GameObject[] LoadingPanels;


    /// <summary>
    /// ShowInterstitial_Ad hides all three canvases together before the loading panels appear.
    /// </summary>
    public GameObject CityLevel_Canvas;
    public GameObject ZooLevel_Canvas;
    public GameObject Mountain_Canvas;

    // Use this for initialization
    void Awake () {

        // Each mode's selection goes back to 0 on every Awake, so a value left from an earlier
        // visit does not stay; 0 matches no level, since the handlers store 1 to 10.
        PlayerPrefs.SetInt("CityLevel_Selected", 0);
        PlayerPrefs.SetInt("ZooLevel_Selected", 0);
        PlayerPrefs.SetInt("MountainLevel_Selected", 0);
        // A stored CityLevel_Completed is kept; without one it starts at 10, so the City loop below
        // runs for indexes 1 to 9.
        PlayerPrefs.SetInt("CityLevel_Completed", PlayerPrefs.GetInt("CityLevel_Completed", 10));

        // Index 0 is skipped, so the first City button keeps its scene sprite; with a stored count
        // of 4, indexes 1 to 3 (levels 2 to 4) get level sprites.
        for (int i = 1; i < PlayerPrefs.GetInt("CityLevel_Completed"); i++)
        {
            CityLevels[i].GetComponent<UnityEngine.UI.Image>().sprite = LevelsTexture[i];
        }
        // No default is written for ZooLevel_Completed, so without a stored value GetInt gives 0
        // and no Zoo button changes; a stored 3 updates indexes 1 and 2.
        for (int i = 1; i < PlayerPrefs.GetInt("ZooLevel_Completed"); i++)
        {
            ZooLevels[i].GetComponent<UnityEngine.UI.Image>().sprite = LevelsTexture[i];
        }
    }


    /// <summary>
    /// Each handler pairs button index N-1 with level number N, here index 0 and level 1. The ad
    /// call comes first, so the canvases are hidden and the loading panels shown before the level
    /// number is written and the scene load starts.
    /// </summary>
    public void CityLevel_1()
    {
        // If the button still shows LockTexture, the click does nothing: no ad, no write and no
        // load.
        if (CityLevels[0].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("CityLevel_Selected", 1);
            Application.LoadLevel("City");
        }
    }
    public void CityLevel_2()
    {
        if (CityLevels[1].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("CityLevel_Selected", 2);
            Application.LoadLevel("City");
        }
    }
    public void CityLevel_3()
    {
        if (CityLevels[2].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("CityLevel_Selected", 3);
            Application.LoadLevel("City");
        }
    }
    public void CityLevel_4()
    {
        if (CityLevels[3].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("CityLevel_Selected", 4);
            Application.LoadLevel("City");
        }
    }
    public void CityLevel_5()
    {
        if (CityLevels[4].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("CityLevel_Selected", 5);
            Application.LoadLevel("City");
        }
    }
    public void CityLevel_6()
    {
        if (CityLevels[5].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("CityLevel_Selected", 6);
            Application.LoadLevel("City");
        }
    }
    public void CityLevel_7()
    {
        if (CityLevels[6].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("CityLevel_Selected", 7);
            Application.LoadLevel("City");
        }
    }
    public void CityLevel_8()
    {
        if (CityLevels[7].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("CityLevel_Selected", 8);
            Application.LoadLevel("City");
        }
    }
    public void CityLevel_9()
    {
        if (CityLevels[8].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
           
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("CityLevel_Selected", 9);
            Application.LoadLevel("City");
        }
    }
    /// <summary>
    /// Level 10 reads index 9, the last of the ten buttons the handlers expect.
    /// </summary>
    public void CityLevel_10()
    {
        if (CityLevels[9].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
           
            PlayerPrefs.SetInt("CityLevel_Selected", 10);
            Application.LoadLevel("City");
        }
    }

    //--------------------------------- Zoo Levels -----------------------------

    public void ZooLevel_1()
    {
        // Zoo handlers follow the City pattern with ZooLevels, the ZooLevel_Selected key and the
        // Zoo scene; this one checks index 0 and stores 1.
        if (ZooLevels[0].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 1);
            Application.LoadLevel("Zoo");
        }
    }
    public void ZooLevel_2()
    {
        if (ZooLevels[1].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 2);
            Application.LoadLevel("Zoo");
        }
    }
    public void ZooLevel_3()
    {
        if (ZooLevels[2].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 3);
            Application.LoadLevel("Zoo");
        }
    }
    public void ZooLevel_4()
    {
        if (ZooLevels[3].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 4);
            Application.LoadLevel("Zoo");
        }
    }
    public void ZooLevel_5()
    {
        if (ZooLevels[4].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 5);
            Application.LoadLevel("Zoo");
        }
    }
    public void ZooLevel_6()
    {
        if (ZooLevels[5].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 6);
            Application.LoadLevel("Zoo");
        }
    }
    public void ZooLevel_7()
    {
        if (ZooLevels[6].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 7);
            Application.LoadLevel("Zoo");
        }
    }
    public void ZooLevel_8()
    {
        if (ZooLevels[7].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 8);
            Application.LoadLevel("Zoo");
        }
    }
    public void ZooLevel_9()
    {
        if (ZooLevels[8].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 9);
            Application.LoadLevel("Zoo");
        }
    }
    public void ZooLevel_10()
    {
        if (ZooLevels[9].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("ZooLevel_Selected", 10);
            Application.LoadLevel("Zoo");
        }
    }


    // ---------------------------------Mountain Level ----------------------

    public void MountainLevel_1()
    {
        // Mountain handlers follow the same pattern. Awake never swaps these sprites, so a
        // Mountain level opens only if its button got a non-lock sprite outside this class's
        // Awake.
        if (MountainLevels[0].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 1);
            Application.LoadLevel("Mountain");
        }
    }
    public void MountainLevel_2()
    {
        if (MountainLevels[1].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 2);
            Application.LoadLevel("Mountain");
        }
    }
    public void MountainLevel_3()
    {
        if (MountainLevels[2].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 3);
            Application.LoadLevel("Mountain");
        }
    }
    public void MountainLevel_4()
    {
        if (MountainLevels[3].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 4);
            Application.LoadLevel("Mountain");
        }
    }
    public void MountainLevel_5()
    {
        if (MountainLevels[4].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 5);
            Application.LoadLevel("Mountain");
        }
    }
    public void MountainLevel_6()
    {
        if (MountainLevels[5].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 6);
            Application.LoadLevel("Mountain");
        }
    }
    public void MountainLevel_7()
    {
        if (MountainLevels[6].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 7);
            Application.LoadLevel("Mountain");
        }
    }
    public void MountainLevel_8()
    {
        if (MountainLevels[7].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 8);
            Application.LoadLevel("Mountain");
        }
    }
    public void MountainLevel_9()
    {
        if (MountainLevels[8].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 9);
            Application.LoadLevel("Mountain");
        }
    }
    public void MountainLevel_10()
    {
        if (MountainLevels[9].gameObject.GetComponent<UnityEngine.UI.Image>().sprite != LockTexture)
        {
            ShowInterstitial_Ad();
            PlayerPrefs.SetInt("MountainLevel_Selected", 10);
            Application.LoadLevel("Mountain");
        }
    }

    /// <summary>
    /// Shared by all thirty click handlers. It only changes UI visibility and requests an ad; it
    /// neither stores a level nor loads a scene.
    /// </summary>
    void ShowInterstitial_Ad()
    {
        CityLevel_Canvas.gameObject.SetActive(false);
        ZooLevel_Canvas.gameObject.SetActive(false);
        Mountain_Canvas.gameObject.SetActive(false);
        // The loop is bounded by LoadingPanels.Length, so an empty array simply skips this step.
        for (int i = 0; i < LoadingPanels.Length; i++)
        {
            LoadingPanels[i].gameObject.SetActive(true);
        }
       // Requests an interstitial from the AdsManager singleton; the calling handler loads the
       // scene as soon as this returns.
       AdsManager.Instance.ShowInterstitial();
    }
  
}
