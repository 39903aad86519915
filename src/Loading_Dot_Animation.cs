using UnityEngine;

//  In MainMenu Scene Panel there are 3 Gameobjects which animates like (...). So this script will Animate that, loading
public class Loading_Dot_Animation : MonoBehaviour {

	// It is the var for storing there previous positions so that we start agian from 0 so we can animate it
	private Vector3 TempPos;

	/// <summary>
	/// The cycle starts at the first position, so the first tick puts x at 0.
	/// </summary>
	private bool First = true;
	private bool Second;
	private bool Third;

	void Start () {
		TempPos = transform.localPosition;
		// InvokeRepeating is like is the animator which will kike change there positions and make them animate
		InvokeRepeating ("Change_Dot_Postion", 0.5f, 0.5f);
	}
	// Change_Dot_Postion is a function which iis called again and again and change there positions one    
	void Change_Dot_Postion () {
		// Re-read the position each tick so y and z follow the layout. Only x is overwritten.
		TempPos = transform.localPosition;
		// Each state hands over to the next, so x cycles 0, 253, 501, then back to 0, one step
		// every 0.5 seconds.
		if (First == true)
		{
			First = false;
			Second = true;
			Third = false;
			TempPos.x = 0f;
			transform.localPosition = TempPos; // For Changing there postions
		} else if (Second == true)
		{
			Second = false;
			Third = true;
			First = false;
			TempPos.x = 253.0f;
			transform.localPosition = TempPos;// For Changing there postions
		} else if (Third == true)
		{
			Third = false;
			Second = false;
			First = true;
			TempPos.x = 501.0f;
			transform.localPosition = TempPos;// For Changing there postions
		}
	}
}
