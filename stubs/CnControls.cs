// Stand-in for the CnControls virtual joystick package: its axes are Input's axes.
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
    }
}
