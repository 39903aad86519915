using UnityEngine;

// Text in the Loading scene while Loading the Loading the Level
public class TypeWriterEffectScript : MonoBehaviour {
    public string textShownOnScreen;
    public string fullText = "The text you want shown on screen with typewriter effect.";
    public float wordsPerSecond = 2;
    private float timeElapsed = 0;

	void Start () {
        // Levels outside 1 to 8, including an unset key, keep the text set in the inspector.
        if(PlayerPrefs.GetInt("LevelSelected") == 1){ // Change what its is based on level
            fullText = "Our mission in this level is to load 3 \n motorbikes in the big truck from the\n manufacturing company.";
        } else if (PlayerPrefs.GetInt("LevelSelected") == 2){ // Change what its is based on level
            fullText = "Our mission in this level is to drive the big \n truck towards the Show Room by \n following a map.";
        } else if (PlayerPrefs.GetInt("LevelSelected") == 3){ // Change what its is based on level
            fullText = "Our mission in this level is to unload\n the motorbikes from the truck towards \n the Show Room.";
        } else if (PlayerPrefs.GetInt("LevelSelected") == 4){ // Change what its is based on level
            fullText = "Our mission in this level is to load 4 \n motorbikes in the big truck from the\n manufacturing company.";
        } else if (PlayerPrefs.GetInt("LevelSelected") == 5){ // Change what its is based on level
            fullText = "Our mission in this level is to drive the big \n truck towards the Show Room by \n following a map.";
        } else if (PlayerPrefs.GetInt("LevelSelected") == 6){ // Change what its is based on level
            fullText = "Our mission in this level is to unload\n the motorbikes from the truck towards \n the Show Room.";
        } else if (PlayerPrefs.GetInt("LevelSelected") == 7){ // Change what its is based on level
            fullText = "Our mission in this level is to load 5 \n motorbikes in the big truck from the\n manufacturing company.";
        } else if (PlayerPrefs.GetInt("LevelSelected") == 8){ // Change what its is based on level
            fullText = "Our mission in this level is to drive the big \n truck towards the Show Room by \n following a map.";
        }
 	}

    // Update is called once per frame
    void Update() {
        timeElapsed += Time.deltaTime;
        // Words shown are elapsed time times rate, truncated. At 2 per second, 1.6 seconds gives 3
        // words.
        GetComponent<GUIText>().text = GetWords(fullText, (int)(timeElapsed * wordsPerSecond));
    }

    /// <summary>
    /// Every space counts as a word break, including repeated ones. For "a b c" with 2, it returns
    /// "a b". A count of 0 or less returns an empty string unless the text starts with a space. If
    /// there are fewer spaces than the count, the whole text is returned.
    /// </summary>
    string GetWords(string text, int wordCount) {
        int words = wordCount;
        for (int i = 0; i < text.Length; i++) {
            if (text[i] == ' ') {
                words--;
            }
            if (words <= 0) {
                return text.Substring(0, i);
            }
        }
        return text;
    }
}
