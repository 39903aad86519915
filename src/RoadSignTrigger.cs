/*
 * Shows a tutorial hand animation when the object named "1" enters this trigger. The first true
 * flag in the order TurnLeft, TurnRight, SlowSpeed picks which hand object and animation to use.
 * DeactiveHand hides both hand objects one second later, and the name of every entering object is
 * printed.
 */
using UnityEngine;

public class RoadSignTrigger : MonoBehaviour {
    public bool TurnLeft = false;
    public bool TurnRight = false;
    public bool SlowSpeed = false;

    void OnTriggerEnter(Collider col)
    {
        print(col.gameObject.name);
        // All other colliders are ignored, and if no flag is set nothing is shown.
        if (col.gameObject.name == "1")
        {
            if (TurnLeft)
            {
                HandTutorial.Instance.Slider_Tutorial_Obj.gameObject.SetActive(true);
                HandTutorial.Instance.Slider_Tutorial_Obj.GetComponent<Animation>().Play("Slider");
                Invoke("DeactiveHand", 1f);
            }
            else if (TurnRight)
            {
                HandTutorial.Instance.Slider_Tutorial_Obj.gameObject.SetActive(true);
                HandTutorial.Instance.Slider_Tutorial_Obj.GetComponent<Animation>().Play("SliderRight");
                Invoke("DeactiveHand", 1f);
            }
            else if (SlowSpeed)
            {
                HandTutorial.Instance.RaceObj_Tutorial_Obj.gameObject.SetActive(true);
                HandTutorial.Instance.RaceObj_Tutorial_Obj.GetComponent<Animation>().Play("RaceDown");
                Invoke("DeactiveHand", 1f);
            }
        }
    }

    /// <summary>
    /// Hides both hand objects, whichever of them was shown.
    /// </summary>
    void DeactiveHand()
    {
        HandTutorial.Instance.RaceObj_Tutorial_Obj.gameObject.SetActive(false);
        HandTutorial.Instance.Slider_Tutorial_Obj.gameObject.SetActive(false);
    }
}
