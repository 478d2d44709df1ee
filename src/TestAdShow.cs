/*
 * Shows a top AdMob banner at start and initializes Unity Ads; the on-screen button destroys the
 * banner and raises a flag that Update consumes once to show a Unity ad if ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class TestAdShow : MonoBehaviour
{
    bool UnityAd;
    GoogleMobileAds.Api.BannerView banner;

    public string BannerAdid;

    void Start()
    {
        RequestBanner();
        // RequestBanner creates banner, so it must run first.
        banner.Show();

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    void Update()
    {
        if(UnityAd)
        {
            if(Advertisement.isReady())
            {
                Advertisement.Show();
            }
            // Cleared even when no ad is ready, so each press gets one attempt.
            UnityAd = false;

        }
    }

    void OnGUI()
    {
        if(GUI.Button(new Rect(200, 200, 100, 80), "Click"))
        {
            banner.Destroy();
            UnityAd = true;
        }
    }

    private void RequestBanner()
    {
        // Overwrites any value set in the Inspector.
        BannerAdid = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

        banner = new GoogleMobileAds.Api.BannerView(
            BannerAdid,
            GoogleMobileAds.Api.AdSize.Banner,
            GoogleMobileAds.Api.AdPosition.Top);

        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request =
             new GoogleMobileAds.Api.AdRequest.Builder().Build();

        // Load the banner with the request.
        banner.LoadAd(request);
    }
}
