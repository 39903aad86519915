/*
 * Every frame, reads the static Button_Which_Show_Coster_OneByOne.CosterSelectedIndex and sets
 * this object's GUITexture to Lock when that coaster's stored flag is 0, otherwise to null.
 * Indexes 1 to 4 map to keys Coster2 to Coster5. Any index outside 0 to 4 matches no branch and
 * leaves the texture as it was last set.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class Lock_And_Unlock_Coster : MonoBehaviour {

    /// <summary>
    /// Shown over a locked coaster; the texture is set to null instead for an unlocked coaster or
    /// for the first one.
    /// </summary>
    public Texture Lock;
	
	// Update is called once per frame
	void Update () {
        if (Button_Which_Show_Coster_OneByOne.CosterSelectedIndex == 1)
        {
            // A missing key also reads as 0, so a coaster with no stored flag counts as locked;
            // index 1 checks Coster2, one above the index.
            if (PlayerPrefs.GetInt("Coster2") == 0)
            {
                transform.GetComponent<GUITexture>().texture = Lock;
            }
            else
            {
                transform.GetComponent<GUITexture>().texture = null;
            }
        }
        else if (Button_Which_Show_Coster_OneByOne.CosterSelectedIndex == 2)
        {
            if (PlayerPrefs.GetInt("Coster3") == 0)
            {
                transform.GetComponent<GUITexture>().texture = Lock;
            }
            else
            {
                transform.GetComponent<GUITexture>().texture = null;
            }
        }
        else if (Button_Which_Show_Coster_OneByOne.CosterSelectedIndex == 3)
        {
            if (PlayerPrefs.GetInt("Coster4") == 0)
            {
                transform.GetComponent<GUITexture>().texture = Lock;
            }
            else
            {
                transform.GetComponent<GUITexture>().texture = null;
            }
        }
        else if (Button_Which_Show_Coster_OneByOne.CosterSelectedIndex == 4)
        {
            
            if (PlayerPrefs.GetInt("Coster5") == 0)
            {
                transform.GetComponent<GUITexture>().texture = Lock;
            }
            else
            {
                transform.GetComponent<GUITexture>().texture = null;
            }
        }
        else if (Button_Which_Show_Coster_OneByOne.CosterSelectedIndex == 0)
        {

            // Index 0 never gets a lock, whatever is stored.
            transform.GetComponent<GUITexture>().texture = null;
        }
    }
}
