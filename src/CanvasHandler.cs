using UnityEngine;
// Script for Activiting the Canvases
public class CanvasHandler : MonoBehaviour {

	// Canvases
	public GameObject GameComplete;
	public GameObject GameOver;
	public GameObject Quit;
	public GameObject Setting;
	// To disable the Canvases which you want
	public GameObject[] CanvasesWhichYouWantToDisable;

	// Boolean which active or deactive the canvases

	public static bool GameOver_bool = false;
	public static bool GameComplete_bool;
	public static bool GameQuit_bool;
	public static bool Setting_bool;

	// Use this for initialization
	void Awake () {
		// These flags are static, so they outlive a scene load; clearing them here stops a game
		// over or completion from the last play showing again straight away.
		GameOver_bool = false;
		GameComplete_bool = false;
		GameQuit_bool = false;
		Setting_bool = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.G)){ 
			GameQuit_bool = true;  // For Testing Purpose
		}else if(Input.GetKeyDown (KeyCode.C)){
			GameComplete_bool = true; // For Testing Purpose
		}
		// The order sets priority: game over beats completion, which beats quit, which beats
		// settings. Only the first raised flag is acted on each frame.
		if (GameOver_bool == true){ // All Checks Are for Booleans
			GameOver.SetActive(true);
			// This runs every frame while the flag stays set. An empty array disables nothing.
			for (int i=0; i<CanvasesWhichYouWantToDisable.Length;i++){
				CanvasesWhichYouWantToDisable[i].SetActive (false);
			}
		}else if (GameComplete_bool){
			GameComplete.SetActive(true);
			for (int i=0; i<CanvasesWhichYouWantToDisable.Length;i++){
				CanvasesWhichYouWantToDisable[i].SetActive (false);
			}
		}else if (GameQuit_bool){
			Quit.SetActive(true);
		}else if(Setting_bool){
			Setting.SetActive(true);
		}
	}
}
