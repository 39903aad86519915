/*
 * Shows an interstitial through AdsManager only the first time ShowInterstitialAd is called on
 * this component.
 */
using UnityEngine;

public class RollerCosterAnimAds : MonoBehaviour 
{
	private bool OnlyOnce=true;

	void Start()
	{
		OnlyOnce = true;
	}


	public void ShowInterstitialAd()
	{
		if(OnlyOnce)
		{
			AdsManager.Instance.ShowInterstitial();
			OnlyOnce = false;
		}
	}

}
