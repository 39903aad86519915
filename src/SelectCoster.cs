/*
 * Handles the coaster selection screen. Each frame, a click inside this object's GUITexture runs
 * whichever of the select, buy, back and rewarded-ad actions are switched on by the inspector
 * flags. The coaster being acted on comes from the static
 * Button_Which_Show_Coster_OneByOne.CounterForCoster, where 0 to 4 map to the PlayerPrefs keys
 * Coster1 to Coster5, and a nonzero key means unlocked. The ad, buy and Facebook paths write a key
 * and then call InApp_Facebook_Select to refresh which buttons are visible. Selecting an unlocked
 * coaster stores its number in SelectedCoster and reloads MainMenu.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class SelectCoster : MonoBehaviour {

	/// <summary>
	/// Shown by InApp_Facebook_Select when the coaster at counter 1 to 4 has a zero PlayerPrefs
	/// key.
	/// </summary>
	public GameObject LockText;
    /// <summary>
    /// Holds 1 to 5 after a successful SelectButton; being static, the value stays set when
    /// LoadLevel switches scenes.
    /// </summary>
    public static int SelectedCoster;
    /// <summary>
    /// These flags let one script serve several buttons. Update tests each flag on its own, so if
    /// more than one is true, a single click runs every enabled action in order.
    /// </summary>
    public bool SelectButton_bool, BuyButton_bool, BackButton_bool, RewardedButton_bool;
    /// <summary>
    /// Optional message label; every write to it is guarded by a null check, so messages are
    /// silently skipped when it is unassigned.
    /// </summary>
    public GameObject AddTextObj;
	void Awake()
	{
		
	}
	void Update()
	{
		// GetMouseButtonDown is true only on the frame of the press, and HitTest checks the screen
		// position against this object's GUITexture, so holding the button does not repeat the
		// action.
		if (SelectButton_bool && Input.GetMouseButtonDown (0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
		{
			SoundEffectsHelper.Instance.ButtonClickSoundEffect();
            SelectButton();
		}
		if (BuyButton_bool && Input.GetMouseButtonDown (0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
		{
			SoundEffectsHelper.Instance.ButtonClickSoundEffect();
			BuyButton ();
		}
        if (BackButton_bool && Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
        {
			SoundEffectsHelper.Instance.ButtonClickSoundEffect();
			Back_From_Selection();
        }
		// Counters 1 to 4 map to the Coster2 to Coster5 ad paths; counter 0, or any other value,
		// falls through all branches and only the click sound plays.
		if (RewardedButton_bool && Input.GetMouseButtonDown (0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
        {
			SoundEffectsHelper.Instance.ButtonClickSoundEffect();
			print (Button_Which_Show_Coster_OneByOne.CounterForCoster);
			if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 1)             
			{
				// Buttons are refreshed right after the ad is requested, and again by the result
				// handler if the ad finishes.
				RwardedVideoButton_Coster2();
				InApp_Facebook_Select();
			}
			else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 2)
			{
				RwardedVideoButton_Coster3();
				InApp_Facebook_Select();
			}
			else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 3)
			{
				RwardedVideoButton_Coster4();
				InApp_Facebook_Select();
			}
			else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 4)
			{
				RwardedVideoButton_Coster5();
				InApp_Facebook_Select();
			}          
        }
	}
    /// <summary>
    /// Result callback for the Coster2 ad. Only Finished writes Coster2 = 1 and refreshes the
    /// buttons; Skipped and Failed leave the key unchanged and only show the message.
    /// </summary>
    private void HandleShowResult_Coster2(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                PlayerPrefs.SetInt("Coster2", 1);
                InApp_Facebook_Select();
                break;
            case ShowResult.Skipped:
			if (AddTextObj != null)
			{
				AddTextObj.gameObject.SetActive(true);
				AddTextObj.GetComponent<Text>().text = "YOU SKIPPED THE ADD";
				AddTextObj.gameObject.SetActive(true);
			}
                break;
            case ShowResult.Failed:
			if (AddTextObj != null)
			{
				AddTextObj.gameObject.SetActive(true);
				AddTextObj.GetComponent<Text>().text = "YOU SKIPPED THE ADD";
				AddTextObj.gameObject.SetActive(true);
			}
                break;
        }
    }
    /// <summary>
    /// Same handling as HandleShowResult_Coster2, but Finished unlocks Coster3.
    /// </summary>
    private void HandleShowResult_Coster3(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                PlayerPrefs.SetInt("Coster3", 1);
                InApp_Facebook_Select();
                break;
            case ShowResult.Skipped:
			if (AddTextObj != null)
			{
				AddTextObj.gameObject.SetActive(true);
				AddTextObj.GetComponent<Text>().text = "YOU SKIPPED THE ADD";
				AddTextObj.gameObject.SetActive(true);
			}
                break;
            case ShowResult.Failed:
			if (AddTextObj != null)
			{
				AddTextObj.gameObject.SetActive(true);
				AddTextObj.GetComponent<Text>().text = "YOU SKIPPED THE ADD";
				AddTextObj.gameObject.SetActive(true);
			}
                break;
        }
    }
    /// <summary>
    /// Same handling as HandleShowResult_Coster2, but Finished unlocks Coster4.
    /// </summary>
    private void HandleShowResult_Coster4(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                PlayerPrefs.SetInt("Coster4", 1);
                InApp_Facebook_Select();
                break;
            case ShowResult.Skipped:
			if (AddTextObj != null)
			{
				AddTextObj.gameObject.SetActive(true);
				AddTextObj.GetComponent<Text>().text = "YOU SKIPPED THE ADD";
				AddTextObj.gameObject.SetActive(true);
			}
                break;
            case ShowResult.Failed:
			if (AddTextObj != null)
			{
				AddTextObj.gameObject.SetActive(true);
				AddTextObj.GetComponent<Text>().text = "YOU SKIPPED THE ADD";
				AddTextObj.gameObject.SetActive(true);
			}
                break;
        }
    }
    /// <summary>
    /// Same handling as HandleShowResult_Coster2, but Finished unlocks Coster5.
    /// </summary>
    private void HandleShowResult_Coster5(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                PlayerPrefs.SetInt("Coster5", 1);
                InApp_Facebook_Select();
                break;
            case ShowResult.Skipped:
			if (AddTextObj != null)
			{
				AddTextObj.gameObject.SetActive(true);
				AddTextObj.GetComponent<Text>().text = "YOU SKIPPED THE ADD";
				AddTextObj.gameObject.SetActive(true);
			}
                break;
            case ShowResult.Failed:
			if (AddTextObj != null)
			{
				AddTextObj.gameObject.SetActive(true);
				AddTextObj.GetComponent<Text>().text = "YOU SKIPPED THE ADD";
				AddTextObj.gameObject.SetActive(true);
			}
                break;
        }
    }
    /// <summary>
    /// Shows the "rewardedVideoZone" placement only when Unity Ads reports it ready, and binds the
    /// result to the Coster2 handler. Otherwise it only shows the not-available message, and no key
    /// changes.
    /// </summary>
    public void RwardedVideoButton_Coster2()
    {
        Debug.Log(Advertisement.IsReady("rewardedVideoZone"));
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_Coster2 };
            Advertisement.Show("rewardedVideoZone", options);
        }
        else
        {
		if (AddTextObj != null)
		{
			AddTextObj.gameObject.SetActive(true);
			AddTextObj.GetComponent<Text>().text = "Sorry Ad is not Available";
			AddTextObj.gameObject.SetActive(true);
		}

        }
    }
   

    /// <summary>
    /// Same as RwardedVideoButton_Coster2, but the result goes to the Coster3 handler.
    /// </summary>
    public void RwardedVideoButton_Coster3()
    {
        Debug.Log(Advertisement.IsReady("rewardedVideoZone"));
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_Coster3 };
            Advertisement.Show("rewardedVideoZone", options);
        }
        else
        {
		if (AddTextObj != null)
		{
			AddTextObj.gameObject.SetActive(true);
			AddTextObj.GetComponent<Text>().text = "Sorry Ad is not Available";
			AddTextObj.gameObject.SetActive(true);
		}
        }
    }

    /// <summary>
    /// Same as RwardedVideoButton_Coster2, but the result goes to the Coster4 handler.
    /// </summary>
    public void RwardedVideoButton_Coster4()
    {
        Debug.Log(Advertisement.IsReady("rewardedVideoZone"));
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_Coster4 };
            Advertisement.Show("rewardedVideoZone", options);
        }
        else
        {
		if (AddTextObj != null)
		{
			AddTextObj.gameObject.SetActive(true);
			AddTextObj.GetComponent<Text>().text = "Sorry Ad is not Available";
			AddTextObj.gameObject.SetActive(true);
		}
        }
    }

    /// <summary>
    /// Same as RwardedVideoButton_Coster2, but the result goes to the Coster5 handler.
    /// </summary>
    public void RwardedVideoButton_Coster5()
    {
        Debug.Log(Advertisement.IsReady("rewardedVideoZone"));
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_Coster5 };
            Advertisement.Show("rewardedVideoZone", options);
        }
        else
        {
		if (AddTextObj != null)
		{
			AddTextObj.gameObject.SetActive(true);
			AddTextObj.GetComponent<Text>().text = "Sorry Ad is not Available";
			AddTextObj.gameObject.SetActive(true);
		}
        }
    }
    /// <summary>
    /// Counter 0 is always selectable and also marks Coster1 unlocked. Counters 1 to 4 load only
    /// when their key is nonzero; a locked coaster does nothing. For example, counter 2 with
    /// Coster3 = 1 sets SelectedCoster to 3 and loads MainMenu. A counter outside 0 to 4 does
    /// nothing.
    /// </summary>
    public void SelectButton()
    {


        #region Buttons

        if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 0)
        {
            PlayerPrefs.SetInt("Coster1", 1);
            SelectedCoster = 1;
            LoadLevel();
        }
        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 1)
        {
            if (PlayerPrefs.GetInt("Coster2") != 0)
            {
                // Rewrites the nonzero key as 1, so any nonzero stored value ends up normalised to
                // 1.
                PlayerPrefs.SetInt("Coster2", 1);
                SelectedCoster = 2;
                LoadLevel();
            }
        }

        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 2)
        {
            if (PlayerPrefs.GetInt("Coster3") != 0)
            {
                PlayerPrefs.SetInt("Coster3", 1);
                SelectedCoster = 3;
                LoadLevel();
            }

        }
        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 3)
        {
            if (PlayerPrefs.GetInt("Coster4") != 0)
            {
                PlayerPrefs.SetInt("Coster4", 1);
                SelectedCoster = 4;
                LoadLevel();
            }
        }

        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 4)
        {
            if (PlayerPrefs.GetInt("Coster5") != 0)
            {
                PlayerPrefs.SetInt("Coster5", 1);
                SelectedCoster = 5;
                LoadLevel();
            }
        }
        #endregion


    }
    /// <summary>
    /// Copies this object's GUITexture color, sets its alpha to 0.2, and writes it back, since the
    /// color is a struct and must be reassigned.
    /// </summary>
    private void ChangeOpacity(GUITexture Obj)
    {
        Color c = GetComponent<GUITexture>().color;
        c.a = 0.2f;
        GetComponent<GUITexture>().color = c;
    }
    /// <summary>
    /// Stores PanelNumber = 2 before loading MainMenu; Back_From_Selection stores 1 instead, so the
    /// saved value tells the two exits apart.
    /// </summary>
    private void LoadLevel()
    {
        PlayerPrefs.SetInt("PanelNumber", 2);
        Application.LoadLevel("MainMenu");
    }
    public void Back_From_Selection()
    {
        PlayerPrefs.SetInt("PanelNumber", 1);
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Every call looks up Button_Which_Show_Coster_OneByOne on this same GameObject, so that
    /// component must be present. When the coaster is unlocked, Buy and Facebook are hidden and
    /// Select is shown. When it is locked, Select is swapped for the Facebook button and LockText
    /// is shown. Counter 0 is always treated as unlocked.
    /// </summary>
    public void InApp_Facebook_Select()
    {

        #region Selected
        if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 0)
        {
            GetComponent<Button_Which_Show_Coster_OneByOne>().BuyButton.gameObject.SetActive(false);
            GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.gameObject.SetActive(false);
            GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.gameObject.SetActive(true);
        }
        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 1)
        {
            if (PlayerPrefs.GetInt("Coster2") != 0)
            {
                GetComponent<Button_Which_Show_Coster_OneByOne>().BuyButton.gameObject.SetActive(false);
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.gameObject.SetActive(false);
                GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.gameObject.SetActive(true);
            }
            else
            {
                // Moves the Facebook button onto the Select button's position, so it takes the
                // slot of the button hidden just below.
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.transform.position = GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.transform.position;
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.gameObject.SetActive(true);
                GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.gameObject.SetActive(false);
				LockText.gameObject.SetActive(true);
                print("Car is locked");
            }
        }


        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 2)
        {
            if (PlayerPrefs.GetInt("Coster3") != 0)
            {
                GetComponent<Button_Which_Show_Coster_OneByOne>().BuyButton.gameObject.SetActive(false);
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.gameObject.SetActive(false);
                GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.gameObject.SetActive(true);
            }
            else
            {
			LockText.gameObject.SetActive(true);
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.transform.position = GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.transform.position;
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.gameObject.SetActive(true);
                GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.gameObject.SetActive(false);
                print("Car is locked");



            }
        }
        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 3)
        {
            if (PlayerPrefs.GetInt("Coster4") != 0)
            {
                GetComponent<Button_Which_Show_Coster_OneByOne>().BuyButton.gameObject.SetActive(false);
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.gameObject.SetActive(false);
                GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.gameObject.SetActive(true);
            }
            else
            {
			LockText.gameObject.SetActive(true);
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.transform.position = GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.transform.position;
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.gameObject.SetActive(true);
                GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.gameObject.SetActive(false);
                print("Car is locked");
            }
        }

        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 4)
        {
            if (PlayerPrefs.GetInt("Coster5") != 0)
            {
                GetComponent<Button_Which_Show_Coster_OneByOne>().BuyButton.gameObject.SetActive(false);
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.gameObject.SetActive(false);
                GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.gameObject.SetActive(true);
            }
            else
            {
			LockText.gameObject.SetActive(true);
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.transform.position = GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.transform.position;
                GetComponent<Button_Which_Show_Coster_OneByOne>().FaceBookButton.gameObject.SetActive(true);
                GetComponent<Button_Which_Show_Coster_OneByOne>().SelectButton.gameObject.SetActive(false);
            }
        }
        #endregion
    }


    /// <summary>
    /// Writes 1 to the current coaster's key with no other condition, then refreshes the buttons so
    /// Select appears. A counter outside 0 to 4 changes nothing.
    /// </summary>
    public void BuyButton()
    {
        #region quitlevel
        if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 0)
        {
            PlayerPrefs.SetInt("Coster1", 1);
            InApp_Facebook_Select();
        }
        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 1)
        {
            PlayerPrefs.SetInt("Coster2", 1);
            InApp_Facebook_Select();
        }


        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 2)
        {
            PlayerPrefs.SetInt("Coster3", 1);
            InApp_Facebook_Select();
        }
        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 3)
        {
            PlayerPrefs.SetInt("Coster4", 1);
            InApp_Facebook_Select();
        }


        else if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 4)
        {
            PlayerPrefs.SetInt("Coster5", 1);
            InApp_Facebook_Select();
        }
        #endregion
    }

	/// <summary>
	/// Acts only when CounterForCoster is 1, unlocking Coster2; every other counter leaves all keys
	/// and buttons unchanged.
	/// </summary>
	public void FacebookButton()
	{
		if (Button_Which_Show_Coster_OneByOne.CounterForCoster == 1)
		{

				PlayerPrefs.SetInt("Coster2", 1);
				InApp_Facebook_Select();

		}
	}
}
