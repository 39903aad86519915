/*
 * Links a UI slider to the track's speed. Acceleration copies the slider value into SliderValue
 * and into the target speed and max force of both Track.acceleration and Track.brakes. Above 3, it
 * turns on the sound object, starts AnimationHandling's RandomAnimation, and clears drag on the
 * coasters. At 3 or below, it stops the sound and animations and sets drag to 1. Awake and Start
 * zero the track values and give the active coasters a drag of 100 until the slider is first
 * moved.
 */
using UnityEngine;

namespace ZenFulcrum.Track
{
	public class SliderController : MonoBehaviour {
		public static float SliderValue;
		public GameObject SoundObj;
		public GameObject RaceSlider;
		public static  SliderController Instance = null;
		public GameObject[]Coasters;
		/// <summary>
		/// Stops InvokeRepeating from stacking when successive calls stay above 3; it is reset once
		/// the value drops to 3 or below.
		/// </summary>
		private bool OnlyOnce=true;
		void Awake () {
			SliderValue = 0;
			Track.acceleration.targetSpeed = SliderValue;
			Track.acceleration.maxForce = SliderValue;
			Instance = this;
			SoundObj.gameObject.SetActive (false);

			for(int i = 0; i < Coasters.Length; i++)
			{
				if(Coasters[i].activeInHierarchy)
				{
					Coasters[i].GetComponent<Rigidbody>().drag = 100;
				}
			}
		}

		void Start()
		{
			
			for(int i = 0; i < Coasters.Length; i++)
			{
				if(Coasters[i].activeInHierarchy)
				{
					Coasters[i].GetComponent<Rigidbody>().drag = 100;
				}
			}
		}

		public void Acceleration () {


			if (RaceSlider.GetComponent<UnityEngine.UI.Slider> ().value > 3) 
			{
				SoundObj.gameObject.SetActive (true);
				if (OnlyOnce) 
				{
					// Starts RandomAnimation on AnimationHandling with no delay, repeating every 3
					// seconds; CancelInvoke below stops it.
					AnimationHandling.Instance.InvokeRepeating ("RandomAnimation", 0, 3);
					OnlyOnce = false;
				}
			} 
			else 
			{
				SoundObj.gameObject.SetActive (false);
				AnimationHandling.Instance.IdleAnimation ();
				AnimationHandling.Instance.CancelInvoke ("RandomAnimation");
				OnlyOnce = true;
			}

			SliderValue = RaceSlider.GetComponent<UnityEngine.UI.Slider> ().value;
			Track.acceleration.targetSpeed = RaceSlider.GetComponent<UnityEngine.UI.Slider> ().value;
			Track.acceleration.maxForce = RaceSlider.GetComponent<UnityEngine.UI.Slider> ().value;
			Track.brakes.targetSpeed = RaceSlider.GetComponent<UnityEngine.UI.Slider> ().value;
			Track.brakes.maxForce = RaceSlider.GetComponent<UnityEngine.UI.Slider> ().value;

			if (RaceSlider.GetComponent<UnityEngine.UI.Slider> ().value <= 3) {
				for (int i=0; i < Coasters.Length; i++) {
					if (Coasters [i].activeInHierarchy) {
						Coasters [i].GetComponent<Rigidbody> ().drag = 1;

						
					}
				}
			} else {
				for (int e=0; e < Coasters.Length; e++) {
					// Coasters whose drag is already 0 are skipped; the others are cleared only if
					// active in the hierarchy.
					if (Coasters [e].GetComponent<Rigidbody> ().drag != 0) {
						if (Coasters [e].activeInHierarchy) {
							Coasters [e].GetComponent<Rigidbody> ().drag = 0;
						}
					} else {
						continue;

					}
				}
			}
		}

		/// <summary>
		/// Destroys the TrackCartSound and TrackCart components on every coaster, active or not.
		/// Unity applies Destroy at the end of the current frame.
		/// </summary>
		public void DeativeFromTrack()
		{
			for(int i = 0; i < Coasters.Length; i++)
			{
				Destroy (Coasters[i].GetComponent<TrackCartSound> ());
				Destroy (Coasters[i].GetComponent<TrackCart> ());
			}
		}

		public void ResetButton()
		{
			Application.LoadLevel ("Selection");
		}
	}
}
