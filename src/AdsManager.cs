using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows an interstitial from the first network that has one, in the order LevelCompleteCollider
/// uses.
/// </summary>
public class AdsManager : MonoBehaviour {

    public static AdsManager Instance;
    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitial()
    {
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
    }
}
