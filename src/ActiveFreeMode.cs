/*
 * When the saved ModeSelected preference reads 0, Awake switches on this object's first child.
 */
using UnityEngine;

public class ActiveFreeMode : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.GetInt("ModeSelected") == 0)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
