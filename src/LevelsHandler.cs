/*
 * Picks the stage layout when the scene loads. Awake detaches this object to the scene root, hides
 * the game-over object and stores the current scene name. If no "LevelSelected" value is saved
 * yet, it stores 1. It then activates the Level_Points entry at index LevelSelected − 1 and
 * deactivates every other entry. A saved value outside 1–15 matches no branch, so every point
 * keeps the state it had in the scene. If the array is shorter than the selected index, all points
 * end up deactivated.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LevelsHandler : MonoBehaviour {

    /// <summary>
    /// Order matters: element i is the layout for level i + 1, so reordering entries in the
    /// inspector changes which level loads which point.
    /// </summary>
    public GameObject[] Level_Points;
    public GameObject GameOver;
	// Use this for initialization
	void Awake () {
        // Setting Transform.parent keeps the world position, so the object stays where it was but
        // no longer follows or deactivates with its former parent.
        this.transform.parent = null;
        
        // The game-over object starts hidden whatever its state was in the scene.
        GameOver.SetActive(false);

        // MenuButtons' retry reloads the level stored here.
        PlayerPrefs.SetString("RestartLevelName", Application.loadedLevelName);

        // The stage select's choice is kept; without one, level 1 is stored.
        PlayerPrefs.SetInt("LevelSelected", PlayerPrefs.GetInt("LevelSelected", 1));

        // Each branch reads the saved value again, and nothing changes it in between, so at most
        // one of these blocks runs. For example, a saved 3 runs only the third block and activates
        // index 2.
        if (PlayerPrefs.GetInt("LevelSelected") == 1)
        {
           

            // The loop covers every entry, so points left active in the scene are switched off
            // too.
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 0)
                {
                    Level_Points[i].SetActive(true);
                }
                else {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        // Level 2 is the only branch with an extra step after activation.
        if (PlayerPrefs.GetInt("LevelSelected") == 2)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {
                if (i == 1)
                {
                    Level_Points[i].SetActive(true);
                    // GetChild(0) requires point 1 to have at least one child. The detached child
                    // stays active and keeps its world position, but it no longer moves or
                    // deactivates with the point.
                    Level_Points[i].transform.GetChild(0).parent = null;
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 3)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 2)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        // The remaining blocks follow the same pattern up to level 15: the active index is always
        // the level number minus one.
        if (PlayerPrefs.GetInt("LevelSelected") == 4)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 3)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 5)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {
                if (i == 4)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 6)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 5)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 7)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 6)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        // A saved 8 activates index 7 and deactivates all others.
        if (PlayerPrefs.GetInt("LevelSelected") == 8)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 7)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 9)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 8)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 10)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 9)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 11)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 10)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 12)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 11)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        // A saved 13 activates index 12.
        if (PlayerPrefs.GetInt("LevelSelected") == 13)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 12)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        if (PlayerPrefs.GetInt("LevelSelected") == 14)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 13)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
        // Level 15 is the highest value handled; a larger saved number leaves every point in its
        // scene state.
        if (PlayerPrefs.GetInt("LevelSelected") == 15)
        {
            for (int i = 0; i < Level_Points.Length; i++)
            {

                if (i == 14)
                {
                    Level_Points[i].SetActive(true);
                }
                else
                {
                    Level_Points[i].SetActive(false);
                }
            }
        }
    }
	
}
