// Stand-ins for the ad networks the scripts call (no ad network is reached): Unity Ads
// (UnityEngine.Advertisements), Heyzap and StartApp. No ad is ready or available unless a test's
// own call sets the field that says so; showing prints what was shown.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready;
        /// <summary>What a shown video reports back; set by a test.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady() { return ready; }
        public static bool IsReady(string zoneId) { return ready; }
        public static void Show() { Console.WriteLine(ready ? "Unity Ads: ad shown" : "Unity Ads: no ad to show"); }

        public static void Show(string zoneId, ShowOptions options)
        {
            Console.WriteLine(ready ? "Unity Ads: " + zoneId + " shown, " + result : "Unity Ads: no ad to show");
            if (options != null && options.resultCallback != null) options.resultCallback(ready ? result : ShowResult.Failed);
        }
    }
}

namespace Heyzap
{
    public static class HZVideoAd
    {
        public static bool available;
        public static bool IsAvailable() { return available; }
        public static void Show() { Console.WriteLine(available ? "Heyzap: video ad shown" : "Heyzap: no video ad to show"); }
    }

    public static class HZInterstitialAd
    {
        public static bool available;
        public static bool IsAvailable() { return available; }
        public static void Show() { Console.WriteLine(available ? "Heyzap: interstitial ad shown" : "Heyzap: no interstitial ad to show"); }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        /// <summary>No ad can be loaded here, so only a test's own call sets this.</summary>
        public static bool loaded;
        public static void loadAd() { Console.WriteLine("StartApp: ad requested"); }
        public static void showAd() { Console.WriteLine(loaded ? "StartApp: ad shown" : "StartApp: no ad to show"); }
    }
}
