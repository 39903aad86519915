/*
 * Ends a level when a player coaster comes to rest inside this trigger. OnTriggerStay schedules
 * CosterStayFunc two seconds ahead once the slider is at 3 or lower and an active coaster's
 * rigidbody drag is exactly 1. The callback completes the level only if something is still inside
 * and the slider has reached 0 or below. Completion shows at most one ad per scene. It then shows
 * the level-complete panel, or, on the trigger named FreeModeComplete, returns to MainMenu.
 */
using UnityEngine;
using UnityEngine.Advertisements;
namespace ZenFulcrum.Track
{
    public class LevelCompleteCollider : MonoBehaviour
    {
        /// <summary>
        /// Set by every Player stay and cleared by any exit of any collider; CosterStayFunc reads
        /// it two seconds after scheduling.
        /// </summary>
        bool CosterStay = false;
        /// <summary>
        /// OnlyOnce guards the delayed check for this trigger; AdOnlyOnce is static so the ad shows
        /// at most once per scene, and Start resets it when a scene loads.
        /// </summary>
        bool OnlyOnce = true;
        public static bool AdOnlyOnce = true;
        void Start()
        {
            AdOnlyOnce = true;
        }

        void OnTriggerEnter(Collider col)
        {
            // Objects named 1 or 2 re-arm the check when they enter.
            if (col.gameObject.name == "1" || col.gameObject.name == "2")
            {
                OnlyOnce = true;
            }
        }
        void OnTriggerStay(Collider col)
        {
            if (col.gameObject.tag == "Player")
            {
                CosterStay = true;
                if (SliderController.SliderValue <= 3)
                {
                    for (int i = 0; i < SliderController.Instance.Coasters.Length; i++)
                    {
                        // Inactive coasters are skipped here. The first match clears OnlyOnce, so
                        // later coasters in the loop do not schedule a second call.
                        if (SliderController.Instance.Coasters[i].activeInHierarchy && SliderController.Instance.Coasters[i].GetComponent<Rigidbody>().drag == 1 && OnlyOnce)
                        {
                            Invoke("CosterStayFunc", 2f);
                            OnlyOnce = false;
                        }
                    }
                }
            }
        }
        void OnTriggerExit(Collider col)
        {
            CosterStay = false;
        }
        void CosterStayFunc()
        {
            // If an exit happened during the two seconds, nothing runs, and OnlyOnce stays false
            // until an object named 1 or 2 enters again.
            if (CosterStay)
            {
                for (int i = 0; i < SliderController.Instance.Coasters.Length; i++)
                {
                    // Unlike the stay check, this loop does not test activeInHierarchy. Example: a
                    // slider at 2 when scheduled and at 0 two seconds later completes the level; a
                    // slider still at 1 takes the else branch.
                    if (SliderController.SliderValue <= 0 && SliderController.Instance.Coasters[i].GetComponent<Rigidbody>().drag == 1)
                    {
                        if (AdOnlyOnce)
                        {
                            // Ads are tried in this order: Unity Ads, then Heyzap video, then
                            // Heyzap interstitial, and last StartApp, which shows an ad and then
                            // loads the next one.
                            if (Advertisement.IsReady())
                            {
                                Advertisement.Show();
                            }
                            else if (Heyzap.HZVideoAd.IsAvailable())
                            {
                                Heyzap.HZVideoAd.Show();
                            }
                            else if (Heyzap.HZInterstitialAd.IsAvailable())
                            {
                                Heyzap.HZInterstitialAd.Show();
                            }
                            else
                            {
                                StartApp.StartAppWrapper.showAd();
                                StartApp.StartAppWrapper.loadAd();
                            }
                            AdOnlyOnce = false;
                        }

                        if (gameObject.name != "FreeModeComplete")
                        {
                            ButtonScript.Instance.LevelCompletePanel.gameObject.SetActive(true);
                        }
                        else
                        {

                            // PanelNumber is set to 2 only when ModeSelected is 0; MainMenu loads
                            // in either case.
                            if (PlayerPrefs.GetInt("ModeSelected") == 0)
                            {
                                PlayerPrefs.SetInt("PanelNumber", 2);
                            }
                        Application.LoadLevel("MainMenu");
                        }
                    }
                    else
                    {
                        // Re-arms the check, so the next stay frame with the slider at 3 or lower
                        // schedules another try two seconds later.
                        OnlyOnce = true;
                    }

                }
            }
        }

    }
}
