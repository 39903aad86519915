/*
 * Turns pointer presses on a UI control into a smoothed 0–1 input. Depending on the GameObject's
 * name, it publishes shared static flags for gas, reverse and steering, and drives a driver
 * Animator's steering and idle animations. The EventSystem callbacks set the press state, and
 * Update ramps input toward 1 or 0. The statics are shared by every instance, so separate Gas,
 * Brake, Left and Right objects together decide GasOrReversing and the idle animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler  {

	public float sensitivity = 3f;
	public float input;
	public bool pressing;
    public static bool GasOrReversing = false;

	public static bool Reversing;
	public static bool Gas;
    public GameObject DriverAnimation;

    public static bool DriverLeft;
    public static bool DriverRight;

	public void OnPointerDown(PointerEventData eventData) {

		pressing = true;

	}
	
	public void OnPointerUp(PointerEventData eventData) {

		pressing = false;

	}

    private void Awake()
    {
        if (DriverAnimation != null)
        {
            DriverAnimation.GetComponent<Animator>().Play("DriverIdle 2");

        }
    }

    void Update () {

		// Input ramps at sensitivity per second. With the default of 3, a full press reaches 1
		// after about 0.33 s, and the value is then clamped to 0..1.
		if (pressing) 
			input += Time.deltaTime * sensitivity;
		else
			input -= Time.deltaTime * sensitivity;

		if (input < 0f)
			input = 0f;
		
		if (input > 1f)
			input = 1f;

            if (gameObject.name == "Right")
            {
                if (input > 0f)
                {
                    DriverRight = true;
                    DriverAnimation.GetComponent<Animator>().CrossFade("DriveRight", 0.001f);
                }
                else
                {
                    DriverRight = false;
                }


            }
            if (gameObject.name == "Left")
            {
                if (input > 0f)
                {
                    DriverLeft = true;
                    DriverAnimation.GetComponent<Animator>().CrossFade("Driveleft", 0.001f);
                }
                else
                {
                    DriverLeft = false;
                }


            }

        if (gameObject.name == "Right" || gameObject.name == "Left")
        {
            // Idle resumes only when neither steering object reports input, because each side
            // clears only its own flag.
            if (DriverLeft == false && DriverRight == false)
            {
                
                DriverAnimation.GetComponent<Animator>().CrossFade("DriverIdle 2", 0.06f);
            }
        }

        if (gameObject.name == "Brake") {
            

            if (input > 0f)
            {            
                Reversing = true;
            }
            else
            {
                    Reversing = false;
            }

            
        }

		if (gameObject.name == "Gas") {
			if (input > 0f){
                
                Gas = true;
            }
			else 
				Gas = false;
		}

        if(gameObject.name == "Gas" || gameObject.name == "Brake")
        {
            // Built from both statics, so a Gas object also takes into account the Reversing value
            // last written by a Brake object.
            if (Gas == true || Reversing == true)
            {
                GasOrReversing = true;
            }
            else
            {
                GasOrReversing = false;
            }
        }
        

	}

}
