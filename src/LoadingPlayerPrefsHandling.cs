/*
 * Sets PanelNumber to 0 on Awake and then loads the MainMenu scene straight away.
 */
using UnityEngine;

public class LoadingPlayerPrefsHandling : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        PlayerPrefs.SetInt("PanelNumber", 0);
        Application.LoadLevel("MainMenu");
    }
	
	
}
