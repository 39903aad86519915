/*
 * Shows the unlocked sprites on the Zoo and Mountain mode buttons from stored flags: the City key
 * drives Zoo and MountainMode drives Mountain. Awake also publishes Instance.
 */
using UnityEngine;

public class ModeButtonHandler : MonoBehaviour {

    
    public GameObject Zoo;
    public GameObject Mountain;

    public Sprite ZooUnlock;
    public Sprite MountainUnlock;

    public static ModeButtonHandler Instance;
    // Use this for initialization
	void Awake () {
        Instance = this;
        if (PlayerPrefs.GetInt("City") != 0)
        {
            Zoo.GetComponent<UnityEngine.UI.Image>().sprite = ZooUnlock;
        }
        if (PlayerPrefs.GetInt("MountainMode") != 0)
        {
            Mountain.GetComponent<UnityEngine.UI.Image>().sprite = MountainUnlock;
        }
    }
	
	// Update is called once per frame
	void Update () {
		// Only the Zoo check repeats every frame. Mountain is read only in Awake, and neither
		// sprite is ever set back to locked.
		if(PlayerPrefs.GetInt("City") != 0)
        {
            Zoo.GetComponent<UnityEngine.UI.Image>().sprite = ZooUnlock;
        }
	}
}
