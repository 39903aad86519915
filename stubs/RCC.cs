// Stand-ins for the two classes of the RCC car kit that the scripts call: the car controller's
// shared RunSound flag and the camera manager that switches between its cameras.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public static bool RunSound;
}

public class RCCCamManager : MonoBehaviour
{
    public Camera[] cameras;
    int current;

    /// <summary>Turns the current camera off and the next one on, wrapping to the first.</summary>
    public void ChangeCamera()
    {
        cameras[current].enabled = false;
        current = (current + 1) % cameras.Length;
        cameras[current].enabled = true;
    }
}
