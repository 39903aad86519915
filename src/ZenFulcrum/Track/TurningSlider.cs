/*
 * Turns a UI slider into a left or right track-switch control for the active player. Start finds
 * the active player, then hands it and its camera child to Ragdoll_Enabling_Disabling. TurningFunc
 * switches matching switchers while the slider is pushed, and releasing the pointer recenters the
 * slider.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace ZenFulcrum.Track {
	public class TurningSlider : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
		public GameObject TurnSlider;
		public TrackSwitcher[] switcher;
		public GameObject[] Players;
		public GameObject ActivePlayer;
		public static TurningSlider Instance;
		void Awake() {
			Instance = this;
		}

		void Start() {
			// If several players are active, the last one in the array wins.
			for (int i = 0; i < Players.Length; i++) {
				if (Players[i].activeInHierarchy == true) {
					ActivePlayer = Players[i].transform.GetChild(0).gameObject;

				}
			}
			Ragdoll_Enabling_Disabling.ActivePlayerAddress = ActivePlayer;
			for (int i = 0; i < ActivePlayer.transform.childCount; i++) {
				if (ActivePlayer.transform.GetChild(i).GetComponent<Camera>()) {
					Ragdoll_Enabling_Disabling.Instance.CameraObj = ActivePlayer.transform.GetChild(i).gameObject;
				}
			}
		}
		public void OnPointerUp(PointerEventData eventData) {
			// Zero lies inside the dead band, so TurningFunc does nothing until the slider moves
			// again.
			TurnSlider.GetComponent<Slider>().value = 0;
		}
		public void OnPointerDown(PointerEventData eventData) {
		}
		public void TurningFunc() {
			// Values between -0.5 and 0.5, such as -0.3, trigger neither side.
			if (TurnSlider.GetComponent<Slider>().value <= -0.50f) {
				for (int i = 0; i < switcher.Length; i++) {
					// Only switchers more than 11 and less than 100 units away qualify, so one 50
					// away switches and one 8 away does not.
					if (switcher[i] && switcher[i].Left && switcher[i].transform.gameObject.activeInHierarchy == true && Vector3.Distance(switcher[i].transform.position, ActivePlayer.transform.position) > 11 && Vector3.Distance(switcher[i].transform.position, ActivePlayer.transform.position) < 100) {
						print("SWITCHED: " + switcher[i].gameObject.name);
						switcher[i].Switch();
						// Nulling the slot fails the first check on later calls, so each switcher
						// fires at most once.
						switcher[i] = null;
					}
				}
			} else if (TurnSlider.GetComponent<Slider>().value >= 0.50f) {
				for (int i = 0; i < switcher.Length; i++) {
					if (switcher[i] && switcher[i].Right && Vector3.Distance(switcher[i].transform.position, ActivePlayer.transform.position) > 11 && Vector3.Distance(switcher[i].transform.position, ActivePlayer.transform.position) < 100) {
						switcher[i].Switch();
						switcher[i] = null;
					}
				}
			}
		}
	}
}
