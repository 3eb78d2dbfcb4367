// Stand-in for the Google Mobile Ads (AdMob) plugin: no network; an ad loads at once,
// and showing it logs "interstitial shown" and uses it up.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("interstitial loaded " + adUnitId);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
                Debug.Log("interstitial shown");
            loaded = false;
        }
    }
}
