using UnityEngine;
// This script off the sound from the Tutorial Scene. For Unity web Player
public class OffSound : MonoBehaviour
{

	void Start () {
	    // Clears the shared run-sound flag on the car controller once, when this object starts.
	    if(gameObject.activeInHierarchy == true){ // Checks if this script is attached is active or not
			RCCCarControllerV2.RunSound = false; // While starting its off the sound
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
