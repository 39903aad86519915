/*
 * Runs a five-car carousel on a selection screen. The same component acts as the next or the
 * previous arrow, chosen by NextButton_bool and PrevButton_bool. A mouse press on its GUITexture
 * steps the static CounterForCoster, which all instances share. Each step first plays the leave
 * clip on the car on screen. One second later only the car for the new counter is shown, with its
 * enter clip and sound, and 2.7 seconds after that the sound is turned off. SelectCoster on the
 * same object refreshes its controls after every step.
 */
using UnityEngine;

public class Button_Which_Show_Coster_OneByOne : MonoBehaviour 
{
	/// <summary>
	/// Each car needs Animation clips named CosterActive and CosterDeactive and an AudioSource.
	/// </summary>
	public GameObject Coster1;
	public GameObject Coster2;
	public GameObject Coster3;
	public GameObject Coster4;
	public GameObject Coster5;


	/// <summary>
	/// Set as soon as a step starts, one second before the matching car is actually shown.
	/// </summary>
	public static int CosterSelectedIndex;
	public GameObject LockText;
	public GameObject SelectButton;
	public GameObject BuyButton;
	public GameObject FaceBookButton;

	/// <summary>
	/// Holds BuyButton's world position as taken in Awake.
	/// </summary>
	[HideInInspector]
	public Vector3 TempBuyPos=Vector3.zero;
	public static Button_Which_Show_Coster_OneByOne Instance;

	/// <summary>
	/// Set one of these in the Inspector to make this object the forward arrow or the backward
	/// arrow in Update.
	/// </summary>
	public bool NextButton_bool,PrevButton_bool;
	void Awake()
	{
		// An object named Revarded_Ad skips all of this setup and does not become Instance.
		if(gameObject.name!="Revarded_Ad")
		{
			Instance=this;
			GetComponent<SelectCoster>().AddTextObj.gameObject.SetActive(false);
			TempBuyPos=BuyButton.transform.position;
			LockText.gameObject.SetActive(false);

			// The shared counter goes back to 0 each time this setup runs, before SelectCoster
			// refreshes its controls.
			CounterForCoster=0;
			GetComponent<SelectCoster>().InApp_Facebook_Select();

			if(CounterForCoster==0)
			{
				// The first car's sound is switched off after 2.7 seconds, the same delay the
				// stepped cars use.
				Invoke ("DeactiveCosterSound",2.7f);
				CosterSelectedIndex=0;
				Coster1.GetComponent<Animation>().Play("CosterActive");
				Coster1.gameObject.transform.gameObject.SetActive(true);
				Coster2.gameObject.transform.gameObject.SetActive(false);
				Coster3.gameObject.transform.gameObject.SetActive(false);
				Coster4.gameObject.transform.gameObject.SetActive(false);
				Coster5.gameObject.transform.gameObject.SetActive(false);
			}
			else if(CounterForCoster==1)
			{
				CosterSelectedIndex=1;
				Coster2.gameObject.transform.gameObject.SetActive(true);
				Coster1.gameObject.transform.gameObject.SetActive(false);
				Coster3.gameObject.transform.gameObject.SetActive(false);
				Coster4.gameObject.transform.gameObject.SetActive(false);
				Coster5.gameObject.transform.gameObject.SetActive(false);
			}
			else if(CounterForCoster==2)
			{
				CosterSelectedIndex=2;
				Coster3.gameObject.transform.gameObject.SetActive(true);
				Coster2.gameObject.transform.gameObject.SetActive(false);
				Coster1.gameObject.transform.gameObject.SetActive(false);
				Coster4.gameObject.transform.gameObject.SetActive(false);
				Coster5.gameObject.transform.gameObject.SetActive(false);
			}
			else if(CounterForCoster==3)
			{
				CosterSelectedIndex=3;
				Coster4.gameObject.transform.gameObject.SetActive(true);
				Coster3.gameObject.transform.gameObject.SetActive(false);
				Coster2.gameObject.transform.gameObject.SetActive(false);
				Coster1.gameObject.transform.gameObject.SetActive(false);
				Coster5.gameObject.transform.gameObject.SetActive(false);
			}
			else if(CounterForCoster==4)
			{
				CosterSelectedIndex=4;
				Coster4.gameObject.transform.gameObject.SetActive(true);
				Coster3.gameObject.transform.gameObject.SetActive(false);
				Coster2.gameObject.transform.gameObject.SetActive(false);
				Coster1.gameObject.transform.gameObject.SetActive(false);
				Coster5.gameObject.transform.gameObject.SetActive(false);
			}
			else if(CounterForCoster==5)
			{
				CosterSelectedIndex=5;
				Coster5.gameObject.transform.gameObject.SetActive(true);
				Coster3.gameObject.transform.gameObject.SetActive(false);
				Coster2.gameObject.transform.gameObject.SetActive(false);
				Coster1.gameObject.transform.gameObject.SetActive(false);
				Coster4.gameObject.transform.gameObject.SetActive(false);
			}
		
		}
	}
	/// <summary>
	/// Static, so the forward and backward instances share one position. It keeps its value across
	/// scene loads until Awake resets it.
	/// </summary>
	public static int CounterForCoster=0;
	

	void Update()
	{
		if(NextButton_bool==true)
		{
			// GetMouseButtonDown is true only on the press frame, so holding the button steps
			// once. HitTest checks the pointer against this object's GUITexture on screen.
			if(Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				GetComponent<SelectCoster>().AddTextObj.gameObject.SetActive(false);
				SoundEffectsHelper.Instance.ButtonClickSoundEffect();
				
				NextButton();
				
			}
		}
		if(PrevButton_bool==true)
		{

			if(Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				GetComponent<SelectCoster>().AddTextObj.gameObject.SetActive(false);
				SoundEffectsHelper.Instance.ButtonClickSoundEffect();
				
				BackButton();
				
			}
		}	
	}

	/// <summary>
	/// Plays the leave animation on the current car, then steps the counter. The counter stays in 0
	/// to 4 and goes from 4 back to 0.
	/// </summary>
	public void NextButton()
	{
		// Runs before the counter moves, so the car still on screen is the one that plays its
		// leave clip.
		DeactiveCosterAnimation();

		if(CounterForCoster<4)
		{
			CounterForCoster+=1;
		}
		else
		{
			CounterForCoster=0;
		}

		// ActiveCoster shows the new car one second later, which gives the leave clip time to
		// play. The refresh below runs at once with the new counter.
		ActiveCoster();
		GetComponent<SelectCoster>().InApp_Facebook_Select();
	}
	/// <summary>
	/// Steps back within 0 to 4, going from 0 to 4.
	/// </summary>
	public void BackButton()
	{
		DeactiveCosterAnimation();

		if(CounterForCoster>0)
		{
			CounterForCoster-=1;
		}
		else
		{
			// From the first car (0), going back wraps to 4, and Coster5 appears a second later.
			CounterForCoster=4;
		}


		
		ActiveCoster();
		GetComponent<SelectCoster>().InApp_Facebook_Select();
	}

	/// <summary>
	/// Sets CosterSelectedIndex and hides the lock text at once, then schedules the matching
	/// CosterN_Active by name for one second later. A counter outside 0 to 4 schedules nothing.
	/// </summary>
	void ActiveCoster()
	{
		if(CounterForCoster==0)
		{
			LockText.gameObject.SetActive(false);
			CosterSelectedIndex=0;
			Invoke ("Coster1_Active",1);
		}
		else if(CounterForCoster==1)
		{
			LockText.gameObject.SetActive(false);
			CosterSelectedIndex=1;
			Invoke ("Coster2_Active",1);
		}
		else if(CounterForCoster==2)
		{
			LockText.gameObject.SetActive(false);
			CosterSelectedIndex=2;
			Invoke ("Coster3_Active",1);
		}
		else if(CounterForCoster==3)
		{
			LockText.gameObject.SetActive(false);
			CosterSelectedIndex=3;
			Invoke ("Coster4_Active",1);
		}
		else if(CounterForCoster==4)
		{
			LockText.gameObject.SetActive(false);
			CosterSelectedIndex=4;
			Invoke ("Coster5_Active",1);
		}
	}
	/// <summary>
	/// Plays the enter clip, leaves only Coster1 active and enables its AudioSource. The other
	/// CosterN_Active methods do the same for their own car.
	/// </summary>
	void Coster1_Active()
	{
		Coster1.GetComponent<Animation>().Play("CosterActive");
		Coster1.gameObject.transform.gameObject.SetActive(true);
		Coster2.gameObject.transform.gameObject.SetActive(false);
		Coster3.gameObject.transform.gameObject.SetActive(false);
		Coster4.gameObject.transform.gameObject.SetActive(false);
		Coster5.gameObject.transform.gameObject.SetActive(false);
		Coster1.GetComponent<AudioSource> ().enabled = true;
		// DeactiveCosterSound turns the AudioSource back off after 2.7 seconds.
		Invoke ("DeactiveCosterSound",2.7f);

	}
	
	void Coster2_Active()
	{
		Coster2.GetComponent<Animation>().Play("CosterActive");
		Coster2.gameObject.transform.gameObject.SetActive(true);
		Coster1.gameObject.transform.gameObject.SetActive(false);
		Coster3.gameObject.transform.gameObject.SetActive(false);
		Coster4.gameObject.transform.gameObject.SetActive(false);
		Coster5.gameObject.transform.gameObject.SetActive(false);
		Coster2.GetComponent<AudioSource> ().enabled = true;
		Invoke ("DeactiveCosterSound",2.7f);

	}
	
	void Coster3_Active()
	{
		Coster3.GetComponent<Animation>().Play("CosterActive");
		Coster3.gameObject.transform.gameObject.SetActive(true);
		Coster2.gameObject.transform.gameObject.SetActive(false);
		Coster1.gameObject.transform.gameObject.SetActive(false);
		Coster4.gameObject.transform.gameObject.SetActive(false);
		Coster5.gameObject.transform.gameObject.SetActive(false);
		Coster3.GetComponent<AudioSource> ().enabled = true;
		Invoke ("DeactiveCosterSound",2.7f);

	}
	
	void Coster4_Active()
	{
		Coster4.GetComponent<Animation>().Play("CosterActive");
		Coster4.gameObject.transform.gameObject.SetActive(true);
		Coster3.gameObject.transform.gameObject.SetActive(false);
		Coster2.gameObject.transform.gameObject.SetActive(false);
		Coster1.gameObject.transform.gameObject.SetActive(false);
		Coster5.gameObject.transform.gameObject.SetActive(false);
		Coster4.GetComponent<AudioSource> ().enabled = true;
		Invoke ("DeactiveCosterSound",2.7f);

	}
	void Coster5_Active()
	{
		Coster5.GetComponent<Animation>().Play("CosterActive");
		Coster5.gameObject.transform.gameObject.SetActive(true);
		Coster3.gameObject.transform.gameObject.SetActive(false);
		Coster2.gameObject.transform.gameObject.SetActive(false);
		Coster1.gameObject.transform.gameObject.SetActive(false);
		Coster4.gameObject.transform.gameObject.SetActive(false);
		Coster5.GetComponent<AudioSource> ().enabled = true;
		Invoke ("DeactiveCosterSound",2.7f);

	}
	
	/// <summary>
	/// Checks the cars in order 1 to 5 and acts only on the first one active in the hierarchy. Its
	/// AudioSource is enabled so sound can play with the leave clip. If no car is active, nothing
	/// happens.
	/// </summary>
	void DeactiveCosterAnimation()
	{
		if(Coster1.gameObject.activeInHierarchy)
		{
			Coster1.GetComponent<AudioSource> ().enabled = true;
			Coster1.GetComponent<Animation>().Play("CosterDeactive");	
		}
		else if(Coster2.gameObject.activeInHierarchy)
		{
			Coster2.GetComponent<AudioSource> ().enabled = true;
			Coster2.GetComponent<Animation>().Play("CosterDeactive");
		}
		else if(Coster3.gameObject.activeInHierarchy)
		{
			Coster3.GetComponent<AudioSource> ().enabled = true;
			Coster3.GetComponent<Animation>().Play("CosterDeactive");
		}
		else if(Coster4.gameObject.activeInHierarchy)
		{
			Coster4.GetComponent<AudioSource> ().enabled = true;
			Coster4.GetComponent<Animation>().Play("CosterDeactive");
		}
		else if(Coster5.gameObject.activeInHierarchy)
		{
			Coster5.GetComponent<AudioSource> ().enabled = true;
			Coster5.GetComponent<Animation>().Play("CosterDeactive");
		}
		
	}
	/// <summary>
	/// Turns off the AudioSource of the first active car in order 1 to 5. It looks up that car when
	/// it runs, not when it was scheduled.
	/// </summary>
	void DeactiveCosterSound()
	{
		if(Coster1.gameObject.activeInHierarchy)
		{
			Coster1.GetComponent<AudioSource> ().enabled = false;
		}
		else if(Coster2.gameObject.activeInHierarchy)
		{
			Coster2.GetComponent<AudioSource> ().enabled = false;
		}
		else if(Coster3.gameObject.activeInHierarchy)
		{
			Coster3.GetComponent<AudioSource> ().enabled = false;
		}
		else if(Coster4.gameObject.activeInHierarchy)
		{
			Coster4.GetComponent<AudioSource> ().enabled = false;
		}
		else if(Coster5.gameObject.activeInHierarchy)
		{
			Coster5.GetComponent<AudioSource> ().enabled = false;
		}
	}
	/// <summary>
	/// Sets the GUITexture's alpha to 0.2 and keeps its RGB.
	/// </summary>
	void  ChangeOpacity(GUITexture Obj)
	{
		Color TempColor;
		#region Set Alfa
		TempColor=   Obj.GetComponent<GUITexture>().color;
		TempColor.a=0.2f;
		Obj.GetComponent<GUITexture>().color=TempColor;
		#endregion
	}
}
