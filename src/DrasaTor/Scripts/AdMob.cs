using UnityEngine;
using GoogleMobileAds.Api;

public class AdMob : MonoBehaviour
{
    public InterstitialAd interstitial;
	void Start ()
    {
#if UNITY_ANDROID
        string appId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
#elif UNITY_IPHONE
            string appId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
#else
            string appId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
#endif
        interstitial = new InterstitialAd(appId);
	}

    public void InterstitialShow()
    {
        if (interstitial.IsLoaded())
            interstitial.Show();
    }

    public void InterstitialRequest()
    {
        if (!interstitial.IsLoaded())
        {
#if UNITY_ANDROID
            string appId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
#elif UNITY_IPHONE
            string appId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
#else
            string appId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
#endif

            // Initialize an InterstitialAd.
            interstitial = new InterstitialAd(appId);

            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();

            // Load the interstitial with the request.
            interstitial.LoadAd(request);
        }
    }

}
