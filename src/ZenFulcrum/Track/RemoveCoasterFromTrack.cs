/*
 * Crashes the coaster when a Player-tagged cart enters this trigger too fast, and otherwise
 * removes the trigger. Above a slider value of 18, with a TrackCart on the collider, it frees the
 * camera, turns the riders into ragdolls and takes the coaster off the track. It also silences the
 * crowd, plays a scream and calls GameOver two seconds later. GameOver shows the game-over panel,
 * mutes the cart sounds, pauses time and shows an ad.
 */
using UnityEngine;
using Heyzap;
using UnityEngine.Advertisements;
using ZenFulcrum.Track;

namespace ZenFulcrum.Track
{
    public class RemoveCoasterFromTrack : MonoBehaviour
    {

        void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.tag == "Player")
            {
                if (SliderController.SliderValue > 18f && col.GetComponent<TrackCart>())
                {
                    // The camera is detached before the ragdoll starts, so its old parent no
                    // longer carries it, and Ragdoll_Enabling_Disabling.Update then aims it at
                    // ActivePlayerAddress.
                    Ragdoll_Enabling_Disabling.Instance.CameraObj.transform.parent = null;
                    Ragdoll_Enabling_Disabling.Instance.EnablingRagdoll();
                    SliderController.Instance.DeativeFromTrack();
                    CrowdSound.Instance.SetActive(false);
                    SoundEffectsHelper.Instance.Scream1Effect();
                    Invoke("GameOver", 2f);
                }
                else
                {
                    // A slower pass, or a Player object without a TrackCart, destroys this
                    // trigger, so it cannot cause a crash on a later pass.
                    Destroy(this.gameObject);
                }
            }
        }

        void GameOver()
        {
          
            ButtonScript.Instance.GameOverPanel.gameObject.SetActive(true);
            // Walks the children of ActivePlayer's parent; only children that have a
            // TrackCartSound get it and their AudioSource disabled.
            foreach (Transform child in TurningSlider.Instance.ActivePlayer.transform.parent)
            {
                if (child.GetComponent<TrackCartSound>())
                {
                    print(child.gameObject.name);
                    child.GetComponent<TrackCartSound>().enabled = false;
                    child.GetComponent<AudioSource>().enabled = false;
                }
            }
            // Setting Time.timeScale to 0 pauses scaled time for the whole game from here on.
            Time.timeScale = 0;
            // Here Heyzap video and Heyzap interstitial are tried before Unity Ads, and StartApp
            // comes last.
            if (HZVideoAd.IsAvailable())
            {
                HZVideoAd.Show();
            }
            else if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();
            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
            {
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd();
            }
        }
      
    }
}
