/*
 * Eases one shared camera object toward one of three preset viewpoints (top, front or side) for
 * whichever of five coasters SelectCoster.SelectedCoster names. Awake aims at the top view and
 * turns the easing on at a slow speed. Update rereads the chosen preset's transform every frame
 * and blends Ragdoll_Enabling_Disabling.Instance.CameraObj toward it. CameraHandlingButton moves
 * to the next view, raises the speed and schedules False_RunUpdate, so easing stops four seconds
 * after the latest press.
 */
using UnityEngine;

public class CameraViewHandlingButton : MonoBehaviour {

	/// <summary>
	/// Coaster numbers 1 to 5 each have their own top, front and side preset, and only the position
	/// and rotation of these objects are read, as easing targets.
	/// </summary>
	public GameObject TopCamera;
	public GameObject FrontCamera;
	public GameObject SideCamera;
	
	public GameObject TopCamera2;
	public GameObject FrontCamera2;
	public GameObject SideCamera2;

    public GameObject TopCamera3;
    public GameObject FrontCamera3;
    public GameObject SideCamera3;

    public GameObject TopCamera4;
    public GameObject FrontCamera4;
    public GameObject SideCamera4;

    public GameObject TopCamera5;
    public GameObject FrontCamera5;
    public GameObject SideCamera5;
	
	/// <summary>
	/// View index cycled by CameraHandlingButton: 0 is top, 1 is front and 2 is side, and it starts
	/// at 0.
	/// </summary>
	int Counter;
	public bool OnlyOnce;
	int CameraNumber;
	[HideInInspector]
	public Vector3 Lerp_Pos_Obj;
	[HideInInspector]
	public Quaternion Lerp_Rot_Obj;
	bool RunUpdate;
	/// <summary>
	/// Blend rate per second: 1 after Awake, then 5 after any button press, and it stays at 5.
	/// </summary>
	public float Speed;

	void Awake () 
	{
		Speed = 1f;
		// A coaster number outside 1 to 5 leaves both targets at their default values, and the
		// camera eases toward those.
		if(SelectCoster.SelectedCoster==1)
		{
			Lerp_Pos_Obj = TopCamera.transform.position;
			Lerp_Rot_Obj = TopCamera.transform.rotation;
		}
		
		else if(SelectCoster.SelectedCoster==2)
		{
			Lerp_Pos_Obj = TopCamera2.transform.position;
			Lerp_Rot_Obj = TopCamera2.transform.rotation;
		}

        else if (SelectCoster.SelectedCoster == 3)
        {
            Lerp_Pos_Obj = TopCamera3.transform.position;
            Lerp_Rot_Obj = TopCamera3.transform.rotation;

        }

        else if (SelectCoster.SelectedCoster == 4)
        {
            Lerp_Pos_Obj = TopCamera4.transform.position;
            Lerp_Rot_Obj = TopCamera4.transform.rotation;

        }

        else if (SelectCoster.SelectedCoster == 5)
        {
            Lerp_Pos_Obj = TopCamera5.transform.position;
            Lerp_Rot_Obj = TopCamera5.transform.rotation;

        }

        // Easing is on from the start, and until the first button press nothing turns it off.
        RunUpdate = true;
	
	
	}
	
	void Update () 
	{
		if(RunUpdate)
		{	
			if(Counter==0)
			{
				// The target is read again every frame instead of being cached, so a preset object
				// that moves is followed.
				if(SelectCoster.SelectedCoster==1)
				{
					Lerp_Pos_Obj = TopCamera.transform.position;
					Lerp_Rot_Obj = TopCamera.transform.rotation;
				}
				
				else if(SelectCoster.SelectedCoster==2)
				{
					Lerp_Pos_Obj = TopCamera2.transform.position;
					Lerp_Rot_Obj = TopCamera2.transform.rotation;
				}

                else if (SelectCoster.SelectedCoster == 3)
                {
                    Lerp_Pos_Obj = TopCamera3.transform.position;
                    Lerp_Rot_Obj = TopCamera3.transform.rotation;

                }

                else if (SelectCoster.SelectedCoster == 4)
                {
                    Lerp_Pos_Obj = TopCamera4.transform.position;
                    Lerp_Rot_Obj = TopCamera4.transform.rotation;

                }

                else if (SelectCoster.SelectedCoster == 5)
                {
                    Lerp_Pos_Obj = TopCamera5.transform.position;
                    Lerp_Rot_Obj = TopCamera5.transform.rotation;

                }
			}
			
			else if(Counter==1)
			{
				if(SelectCoster.SelectedCoster==1)
				{
					Lerp_Pos_Obj = FrontCamera.transform.position;
					Lerp_Rot_Obj = FrontCamera.transform.rotation;
				}
				
				else if(SelectCoster.SelectedCoster==2)
				{
					Lerp_Pos_Obj = FrontCamera2.transform.position;
					Lerp_Rot_Obj = FrontCamera2.transform.rotation;
				}

                else if (SelectCoster.SelectedCoster == 3)
                {
                    Lerp_Pos_Obj = FrontCamera3.transform.position;
                    Lerp_Rot_Obj = FrontCamera3.transform.rotation;

                }

                else if (SelectCoster.SelectedCoster == 4)
                {
                    Lerp_Pos_Obj = FrontCamera4.transform.position;
                    Lerp_Rot_Obj = FrontCamera4.transform.rotation;

                }

                else if (SelectCoster.SelectedCoster == 5)
                {
                    Lerp_Pos_Obj = FrontCamera5.transform.position;
                    Lerp_Rot_Obj = FrontCamera5.transform.rotation;

                }
			}
			
            else if(Counter==2)
            {
                if(SelectCoster.SelectedCoster==1)
                {
                    Lerp_Pos_Obj = SideCamera.transform.position;
                    Lerp_Rot_Obj = SideCamera.transform.rotation;
                }

                else if(SelectCoster.SelectedCoster==2)
                {
                    Lerp_Pos_Obj = SideCamera2.transform.position;
                    Lerp_Rot_Obj = SideCamera2.transform.rotation;
                }

                else if (SelectCoster.SelectedCoster == 3)
                {

                    Lerp_Pos_Obj = SideCamera3.transform.position;
                    Lerp_Rot_Obj = SideCamera3.transform.rotation;

                }

                else if (SelectCoster.SelectedCoster == 4)
                {

                    Lerp_Pos_Obj = SideCamera4.transform.position;
                    Lerp_Rot_Obj = SideCamera4.transform.rotation;

                }

                else if (SelectCoster.SelectedCoster == 5)
                {

                    Lerp_Pos_Obj = SideCamera5.transform.position;
                    Lerp_Rot_Obj = SideCamera5.transform.rotation;

                }

            }
			
			// Lerp with t = deltaTime*Speed closes that fraction of the remaining gap each frame,
			// so the motion slows near the target and never quite reaches it. At 60 fps and Speed
			// 5, t is about 0.083, so a 10-unit gap shrinks to about 9.17 after one frame.
			Ragdoll_Enabling_Disabling.Instance.CameraObj.transform.position = Vector3.Lerp(Ragdoll_Enabling_Disabling.Instance.CameraObj.transform.position, Lerp_Pos_Obj, Time.deltaTime * Speed);
			Ragdoll_Enabling_Disabling.Instance.CameraObj.transform.rotation = Quaternion.Lerp(Ragdoll_Enabling_Disabling.Instance.CameraObj.transform.rotation, Lerp_Rot_Obj, Time.deltaTime * Speed);
		
	
	
		
		}
	}
	
	public void CameraHandlingButton()
	{
		Speed = 5f;
		// Counter runs 0, 1, 2 and then wraps: a press at 2 gives 3, which resets to 0, the top
		// view.
		++Counter;
		if(Counter>2)
		{
			Counter=0;
		}
		
		// Cancelling first means only the latest press's timer counts. Without it, an earlier
		// press's timer could stop the easing less than four seconds after a later press.
		CancelInvoke("False_RunUpdate");
		Invoke("False_RunUpdate",4f);
		RunUpdate = true;
		
	}
	
	void False_RunUpdate()
	{
		// This only halts the easing in Update, and the camera stays wherever it had reached.
		RunUpdate = false;
	}
	
}
