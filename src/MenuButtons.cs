/*
 * Turns the GUITexture it sits on into a menu or in-game button. Its behaviour comes from the bool
 * flags set in the Inspector, and an object with several flags runs every matching action. Awake
 * hides optional objects, matches the Music object's AudioSource to the static MusicOn and records
 * the pause button. Start then sets each toggle's texture from the static settings. Update
 * hit-tests the mouse against the texture every frame to run the chosen actions. The static
 * settings are shared by all buttons and outlive scene loads, while level progress and flags read
 * in other scenes go through PlayerPrefs keys.
 */
using UnityEngine;
// This handles all the buttons in the games whether its in MainMenu or the Main game itself
public class MenuButtons: MonoBehaviour {

    /// <summary>
    /// Deactivated in Awake whenever it is assigned.
    /// </summary>
    public GameObject ForTesting; // Forget it
    //Which button is to be controlled from the Inspector >>>>>>>>>>>
    public bool PlayButton;
    public bool RetryButton;
    public bool CloseButton;
    public bool PauseUnpauseButton;
    public bool MusicOnOffButton;
    public bool MenuMusicOnOffButton;
    public bool SoundOnOfButton;
    public bool BackToMenuButton;
    public bool MenuSettingButton;
    public bool AutoTargetButton;
    public bool NextLevelButton;
    public bool ResumeButton;
    public bool PauseBackToMenu;
    public bool RateUsButton;
    public bool RestartButton;
    public bool MoreGamesButton;
    public bool GameLinkButton;
    public bool SteeringAndButtonButton;
    public bool DesertTruck_AD;
    public bool CargoTruck_AD;
    public bool Train_AD;
    public bool StuntCar_Ad;
    public bool ChingchiLoader_Ad;
    public bool NoButton;
    public bool YesButton;
    // <<<<<< Which button is to be controlled from the Inspector
    // GUITexture
    public Texture ClickTexture; // For texture change 
    /// <summary>
    /// Read in Awake before the music toggle can swap in ClickTexture, so it holds the texture the
    /// object was authored with; the toggles compare against it to learn their current state.
    /// </summary>
    private Texture DefaultTexture;
    // Variables
    private bool paused = false;
    /// <summary>
    /// Holds the last pause button whose Awake ran with a PauseMenu assigned, and is readable
    /// without a reference to this instance.
    /// </summary>
    public static UnityEngine.GameObject PauseChangeTextureResumeButtonPressed;
    /// <summary>
    /// These statics keep their values across Application.LoadLevel calls but are not saved to
    /// PlayerPrefs here, so they start as true on each launch.
    /// </summary>
    public static bool MusicOn = true; // Static Vars
    public static bool Sound = true; // Static Vars
    /// <summary>
    /// Only read in Start here, where it picks the AutoTargetButton texture; nothing in this class
    /// changes it.
    /// </summary>
    public static bool AutoFireFunctionality = true; // Static Vars
    private bool Music;
    /// <summary>
    /// Found by name in Awake. It is null when no active object named Music exists, and then every
    /// music branch is skipped.
    /// </summary>
    private GameObject MusicObj; // For Controlling the Music Object
    //GameObject
    public GameObject PauseMenu;
    /// <summary>
    /// Hidden while the pause menu is open and shown again on resume.
    /// </summary>
    public GameObject[] GameObject_Pause_Resume; // All GameObject only handled by the script for each Buttons
    public GameObject Resume_Pause_Button;
    public static Texture PauseTexture;


    /// <summary>
    /// Optional overlay, hidden in Awake and switched on just before most scene loads below.
    /// </summary>
    public GameObject Loading;

    /// <summary>
    /// Cleared in Awake by every button and set true by NextLevelButton just before MainMenu loads;
    /// any MenuButtons Awake in the new scene clears it again.
    /// </summary>
    public static bool NextButtonIsPressed;


    /// <summary>
    /// Runs on every button instance, so the music Play or Stop call repeats once per button in the
    /// scene.
    /// </summary>
    void Awake(){
        NextButtonIsPressed = false;
        if (ForTesting != null){
            ForTesting.gameObject.SetActive(false);
        }
        if (Loading != null){
            Loading.SetActive(false);
        }
        // GameObject.Find only returns active objects, so an inactive Music object counts as
        // missing.
        MusicObj = GameObject.Find("Music");
        // A GUITexture is required on this object; every hit test, texture swap and opacity change
        // below uses it.
        DefaultTexture = gameObject.GetComponent<GUITexture>().texture;
        if (MusicObj != null)
        {
            // Every button instance does this in Awake. With music off, a music toggle shows the
            // click texture.
            if(MusicOn == true)
            {
                MusicObj.GetComponent<AudioSource>().Play();
            }
            else
            {
                if (MusicOnOffButton == true || MenuMusicOnOffButton == true)
                    gameObject.GetComponent<GUITexture>().texture = ClickTexture;
                MusicObj.GetComponent<AudioSource>().Stop();
            }
        }

        // Only a pause button with a PauseMenu assigned hides that menu at startup and publishes
        // itself and its texture through the statics.
        if (PauseUnpauseButton == true)
        {
            if (PauseMenu != null)
            {
                PauseMenu.gameObject.SetActive(false);
                PauseChangeTextureResumeButtonPressed = this.gameObject;
                PauseTexture = gameObject.GetComponent<GUITexture>().texture;
            }

        } //if (PauseUnpauseButton == true) 

    }

    /// <summary>
    /// Start runs after every Awake, so DefaultTexture is already captured. It makes each toggle
    /// match its static setting; for example, with Sound false the sound button shows ClickTexture.
    /// </summary>
    void Start(){

        if (MenuMusicOnOffButton == true) //Music On Or Off from in the Setting
        {
            if (MusicOn == true)
            {
                gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
            }
            else
            {
                gameObject.GetComponent<GUITexture>().texture = ClickTexture;
            }
        }
        if (SoundOnOfButton == true)
        {
            if (Sound == true)  // All ones are to access in the main menu Setting Panel
            {
                gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
            }
            else
            {
                gameObject.GetComponent<GUITexture>().texture = ClickTexture;
            }
        }

        // With AutoFireFunctionality true the button shows ClickTexture, the reverse of the music
        // and sound toggles.
        if (AutoTargetButton == true)
        {
            if (AutoFireFunctionality == false)
            {
                gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
            }
            else
            {
                gameObject.GetComponent<GUITexture>().texture = ClickTexture;
            }
        }

    }


    void Update() // All are same as for the Main Game 
    {
        // GetMouseButton is true on every frame the button is held, so this reacts as soon as the
        // press lands on the texture instead of waiting for release.
        if(RetryButton == true && Input.GetMouseButton(0))
        { 
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                SoundEffectsHelper.Instance.ButtonClickSoundEffect();
                // timeScale is global and survives a scene load, so it is set back to 1 here;
                // otherwise a retry made while time was stopped would start the next level frozen.
                Time.timeScale = 1;
                if (Loading != null){
					Loading.SetActive(true);
				}
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                // The scene name is read from the RestartLevelName key, which this class never
                // writes; whatever entered the level must have stored it.
                Application.LoadLevel(PlayerPrefs.GetString("RestartLevelName"));

            }
        }




		// GetMouseButtonUp fires once per release, so each press flips the texture once.
		if(SteeringAndButtonButton == true && Input.GetMouseButtonUp(0))
		{
			if(this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
                // Flips between the two textures on each release over the button. Only the texture
                // changes here; no setting is stored.
                if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture){
					gameObject.GetComponent<GUITexture>().texture = ClickTexture;
				}else{
					gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
				}


			}
		}

        if(GameLinkButton == true && Input.GetMouseButtonUp(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                // The store page is chosen by this object's name, so renaming the object in the
                // scene changes which link opens.
                if(gameObject.name == "Tank Assassin"){
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tank.assassin.apps");
                }else{
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tank.game.free.apps");

                }
            }
        }

        // Uses the held-button check, like RetryButton.
        if(RestartButton == true && Input.GetMouseButton(0))
        { 
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                SoundEffectsHelper.Instance.ButtonClickSoundEffect();
                print("INS");
                if (Loading != null){
					Loading.SetActive(true);
				}
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                // If time is running, togglePause stops it and the next line sets it back to 1. If
                // time is stopped, togglePause sets it to 1 itself. Either way the reloaded scene
                // starts at 1.
                paused = togglePause();
                Time.timeScale = 1;
                // Reloads the current scene by name.
                Application.LoadLevel(Application.loadedLevelName);


            }
        }


        if(PlayButton == true && Input.GetMouseButton(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                SoundEffectsHelper.Instance.ButtonClickSoundEffect();
                // Menu is stored as 1 on the way to SelectLevel, while CloseButton and
                // BackToMenuButton store 0.
                PlayerPrefs.SetInt("Menu",1);
                print("PlayerPrefsValue: " + PlayerPrefs.GetInt("Menu"));
		       	if (Loading != null){
					Loading.SetActive(true);
				}
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                PlayerPrefs.SetInt("Menu",1);
                Application.LoadLevel("SelectLevel");
            }
        }
        if (CloseButton == true && Input.GetMouseButton(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                SoundEffectsHelper.Instance.ButtonClickSoundEffect();
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                PlayerPrefs.SetInt("Menu",0);
                // Application.Quit ends the player in a build and has no effect in the editor.
                Application.Quit();


            }
        }

        // This and the store-link blocks below act on release over the texture and open a fixed
        // store page.
        if (RateUsButton == true && Input.GetMouseButtonUp(0)) 
        {
            if(this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
            {
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.roller.coaster.simulator.baby.free.apps&hl=en");

                
            }
        }


        // These ad blocks play no click sound and do not dim the button.
        if (DesertTruck_AD == true && Input.GetMouseButtonUp(0)) 
        {
            if(this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
            {            
                
               Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extreme.desert.truck.cargo.apps");
                
            }
        }

        if (CargoTruck_AD == true && Input.GetMouseButtonUp(0)) 
        {
            if(this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
            {        
               
                
               Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truck.cargo.hill.drive.apps");
                
            }
        }

        if (Train_AD == true && Input.GetMouseButtonUp(0)) 
        {
            if(this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
            {                      
                
               Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trains.bullet.sim.subway.free.apps");
                
            }
        }

        if (StuntCar_Ad == true && Input.GetMouseButtonUp(0)) 
        {
            if(this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
            {        
               
                
               Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extreme.stunts.cars.sim.free.apps");
                
            }
        }

        if (ChingchiLoader_Ad == true && Input.GetMouseButtonUp(0)) 
        {
            if(this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition)) 
            {            
                
               Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drive.offroad.chingchi.loader.apps");
                
            }
        }

        // GetMouseButtonDown fires only on the press frame, so one click resumes once.
        // RCCCarControllerV2.RunSound is turned back on to match the pause block, which turns it
        // off.
        if (ResumeButton == true && Input.GetMouseButtonDown(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                SoundEffectsHelper.Instance.ButtonClickSoundEffect();
                RCCCarControllerV2.RunSound = true;
                Time.timeScale = 1;
                
                // Both branches end in the same state: time at 1, pause menu hidden, and the pause
                // button and its group shown again.
                if (paused == false)
                {
                    Time.timeScale = 1;
                    // PauseMenu, Resume_Pause_Button and GameObject_Pause_Resume must be assigned
                    // on a resume button, because they are used here without null checks.
                    PauseMenu.SetActive(false);
                    Resume_Pause_Button.SetActive(true);
                    for (int i = 0; i < GameObject_Pause_Resume.Length; i++)
                    {
                        GameObject_Pause_Resume[i].SetActive(true);
                    }
                    
                }
                else
                {
                    Resume_Pause_Button.SetActive(true);
                    for (int i = 0; i < GameObject_Pause_Resume.Length; i++)
                    {
                        GameObject_Pause_Resume[i].SetActive(true);
                    }
                    Time.timeScale = 1;
                    PauseMenu.SetActive(false);
                }             
                
       
            }

        }


        // GetMouseButtonUp fires once per release. The current texture decides the new state, so
        // the texture and MusicOn must stay in step.
        if (MenuMusicOnOffButton == true && Input.GetMouseButtonUp(0)) 
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture){
                    gameObject.GetComponent<GUITexture>().texture = ClickTexture;
                    MusicOn = false;
                }else{
                    gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
                    MusicOn = true;
                }
            }
        			
			

        }

      // Same pattern as the music toggle: the current texture decides the new value of the static
      // Sound, which Start uses to restore this texture in later scenes.
      if (SoundOnOfButton == true && Input.GetMouseButtonUp(0)) 
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture){
                    gameObject.GetComponent<GUITexture>().texture = ClickTexture;
                    Sound = false;
                }else{
                    gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
                    Sound = true;
                }
            }            

        }

        // BackToMenuButton clears the Snow and Hill keys and stores Menu as 0 before loading
        // MainMenu.
        if(BackToMenuButton == true && Input.GetMouseButtonUp(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                PlayerPrefs.SetInt("Snow",0);
                PlayerPrefs.SetInt("Hill",0);
                if (Loading != null){
					Loading.SetActive(true);
				}
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                PlayerPrefs.SetInt("Menu",0);
                // The two routes into MainMenu set this static to opposite values: true here and
                // false from NextLevelButton.
                ShowThePanels.showPanels = true;
                Application.LoadLevel("MainMenu");
            }
        }
        // From the pause menu timeScale is 0, so togglePause takes its else branch and sets it to
        // 1 before the Loading scene loads. If pressed while time runs, it sets it to 0 instead.
        if(PauseBackToMenu == true && Input.GetMouseButtonUp(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                PlayerPrefs.SetInt("StartApp",1);
                SoundEffectsHelper.Instance.ButtonClickSoundEffect();
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                paused = togglePause();
                Application.LoadLevel("Loading");
                
            }
        }

        if(MenuSettingButton == true && Input.GetMouseButtonUp(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                SoundEffectsHelper.Instance.ButtonClickSoundEffect();
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                Application.LoadLevel("MenuSetting");
            }
        }

        if (MoreGamesButton == true && Input.GetMouseButtonUp(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                SoundEffectsHelper.Instance.ButtonClickSoundEffect();
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
            }
        }

        // Hides this button's parent, so the No button must be a direct child of the panel it
        // closes.
        if (NoButton == true && Input.GetMouseButtonUp(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                transform.parent.gameObject.SetActive(false);
            }
        }

        // Opens the store page and stores ShowRateUsPanel as 1; unlike NoButton, it leaves its
        // panel active.
        if (YesButton == true && Input.GetMouseButtonUp(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crazy.chingchi.auto.rickshaw");
                PlayerPrefs.SetInt("ShowRateUsPanel",1);
            }
        }

		// On press over the pause button, time is stopped only if timeScale is exactly 1, so other
		// values are kept. Outside the Tutorial scene the pause button and its group are hidden
		// and must be brought back by a ResumeButton; in Tutorial they stay visible.
		if(PauseUnpauseButton == true && Input.GetMouseButtonDown(0))
		{
			if(this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
                SoundEffectsHelper.Instance.ButtonClickSoundEffect();
                if (paused == false)
                {
                    RCCCarControllerV2.RunSound = false;
                    if (Time.timeScale == 1)
                    {
                        Time.timeScale = 0;
                    }

                    PauseMenu.SetActive(true);
                    if (Application.loadedLevelName != "Tutorial")
                    {
                        for (int i = 0; i < GameObject_Pause_Resume.Length; i++)
                        {
                            GameObject_Pause_Resume[i].SetActive(false);
                        }
                        this.gameObject.SetActive(false);
                    }

                }
                else 
                {
                    // Mirror of the pause branch: time restarts only from exactly 0, and in
                    // Tutorial the pause menu is left open here.
                    if (Time.timeScale == 0)
                    {
                        Time.timeScale = 1;
                    }
                    print("NotPause");
                    if (Application.loadedLevelName != "Tutorial")
                    {
                        for (int i = 0; i < GameObject_Pause_Resume.Length; i++)
                        {
                            GameObject_Pause_Resume[i].SetActive(true);
                        }
                        PauseMenu.SetActive(false);
                    }
                }
                		    

            }
		}

        // Progress is kept in two counters, WhichLevel1 for LevelSelected 1 to 6 and WhichLevel2
        // for 7 to 12. A counter moves from n to n+1 only when LevelSelected matches that next
        // step. For example, WhichLevel2 at 2 with LevelSelected 9 becomes 3, but replaying level
        // 8 with WhichLevel2 already 3 changes nothing.
        if (NextLevelButton == true && Input.GetMouseButtonUp(0))
        {
            if (this.gameObject.GetComponent<GUITexture>().HitTest(Input.mousePosition))
            {
                NextButtonIsPressed = true;
                if (Loading != null){
					Loading.SetActive(true);
				}
                ChangeOpacity(this.gameObject.GetComponent<GUITexture>());
                // Logs both keys before they change.
                print("Which_Level: " + PlayerPrefs.GetInt("WhichLevel1"));
                print("Level_Selected: " + PlayerPrefs.GetInt("LevelSelected"));

                // Each else-if chain advances its counter by at most one per press, because only
                // the first matching branch runs.
                if(PlayerPrefs.GetInt("WhichLevel1") == 0 && PlayerPrefs.GetInt("LevelSelected") == 1)
                {
                    PlayerPrefs.SetInt("WhichLevel1",1);
                }else if(PlayerPrefs.GetInt("WhichLevel1") == 1  && PlayerPrefs.GetInt("LevelSelected") == 2)
                {
                    PlayerPrefs.SetInt("WhichLevel1",2);
                }else if(PlayerPrefs.GetInt("WhichLevel1") == 2  && PlayerPrefs.GetInt("LevelSelected") == 3)
                {
                    PlayerPrefs.SetInt("WhichLevel1",3);
                }else if(PlayerPrefs.GetInt("WhichLevel1") == 3  && PlayerPrefs.GetInt("LevelSelected") == 4)
                {
                    PlayerPrefs.SetInt("WhichLevel1",4);
                }else if(PlayerPrefs.GetInt("WhichLevel1") == 4  && PlayerPrefs.GetInt("LevelSelected") == 5)
                {
                    PlayerPrefs.SetInt("WhichLevel1",5);
                }else if(PlayerPrefs.GetInt("WhichLevel1") == 5  && PlayerPrefs.GetInt("LevelSelected") == 6)
                {
                    PlayerPrefs.SetInt("WhichLevel1",6);
                }

                if(PlayerPrefs.GetInt("WhichLevel2") == 0 &&  PlayerPrefs.GetInt("LevelSelected") == 7)
                {
                    PlayerPrefs.SetInt("WhichLevel2",1);
                }else if(PlayerPrefs.GetInt("WhichLevel2") == 1  && PlayerPrefs.GetInt("LevelSelected") == 8)
                {
                    PlayerPrefs.SetInt("WhichLevel2",2);
                }else if(PlayerPrefs.GetInt("WhichLevel2") == 2 && PlayerPrefs.GetInt("LevelSelected") == 9)
                {
                    PlayerPrefs.SetInt("WhichLevel2",3);
                }else if(PlayerPrefs.GetInt("WhichLevel2") == 3 && PlayerPrefs.GetInt("LevelSelected") == 10)
                {
                    PlayerPrefs.SetInt("WhichLevel2",4);
                }else if(PlayerPrefs.GetInt("WhichLevel2") == 4 && PlayerPrefs.GetInt("LevelSelected") == 11)
                {
                    PlayerPrefs.SetInt("WhichLevel2",5);
                }else if(PlayerPrefs.GetInt("WhichLevel2") == 5 && PlayerPrefs.GetInt("LevelSelected") == 12)
                {
                    PlayerPrefs.SetInt("WhichLevel2",6);
                }

                if (Loading != null){
					Loading.SetActive(true);
				}
                // Progress is saved before MainMenu loads; the next level is not loaded directly
                // here.
                ShowThePanels.showPanels = false;
                Application.LoadLevel("MainMenu");
                
            }
        }
    }
    



    /// <summary>
    /// Flips time between stopped and running based on whether timeScale is above zero, and returns
    /// true only when it has just paused. A slow-motion value like 0.5 counts as running and
    /// becomes 0. The audio calls use this object's own AudioSource, and only run when Awake found
    /// a Music object.
    /// </summary>
    bool togglePause()
    {
        if (Time.timeScale > 0)
        {
            print("Pause");
            // This pauses the game
            Time.timeScale = 0;
            if (MusicObj != null)
            {
                GetComponent<AudioSource>().Stop();
            }

            return true;

        }
        else
        {
            print("UnPause");
            // This unpauses the game, ie plays it
            Time.timeScale = 1;
            if (MusicObj != null)
            {
                GetComponent<AudioSource>().Play();
            }

            return false;
        } 
    }

    /// <summary>
    /// Dims this object's GUITexture by setting its color alpha to 0.2 while keeping its RGB. It is
    /// used as press feedback right before a scene load, quit or link.
    /// </summary>
    void ChangeOpacity(GUITexture Obj)

    {
        Color color = GetComponent<GUITexture>().color;

        color.a = 0.2f;

        GetComponent<GUITexture>().color = color;
    }


}
