using UnityEngine;

/// <summary>
/// Set by MenuButtons before the main menu loads; StagesEnables1 reads it to pick the next scene.
/// </summary>
public class ShowThePanels : MonoBehaviour {

    public static bool showPanels;
}
