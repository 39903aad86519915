using UnityEngine;

/// <summary>
/// Holds the game-over and level-complete panels of the ride scene.
/// </summary>
public class ButtonScript : MonoBehaviour {

    public static ButtonScript Instance;
    public GameObject GameOverPanel;
    public GameObject LevelCompletePanel;
    void Awake()
    {
        Instance = this;
    }
}
