/*
 * Holds on-screen control references and forwards camera-change requests to a scene RCCCamManager
 * when one exists.
 */
using UnityEngine;

public class RCCMobileButtons : MonoBehaviour {

	public GameObject gasButton, brakeButton, leftButton, rightButton, steeringWheel, handbrakeButton, boostButton;

	public void ChangeCamera () {

		if(FindObjectOfType<RCCCamManager>())
			FindObjectOfType<RCCCamManager>().ChangeCamera();

	}
}
