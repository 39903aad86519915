using UnityEngine;

/// <summary>
/// Holds the tutorial hands that RoadSignTrigger shows for a moment.
/// </summary>
public class HandTutorial : MonoBehaviour {

    public static HandTutorial Instance;
    public GameObject Slider_Tutorial_Obj;
    public GameObject RaceObj_Tutorial_Obj;
    void Awake()
    {
        Instance = this;
    }
}
