using UnityEngine;
using GoogleMobileAds.Api;

public class adshowmenu : MonoBehaviour {

    BannerView banner;
    

    void Start()
    {

        // Each load of this scene starts with the banner showing.
        PlayerPrefs.SetInt("HideBanner", 0);
        RequestBanner();

    }

    void RequestBanner()
    {
        string bannerID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
        banner = new BannerView(bannerID, AdSize.Banner, AdPosition.Top);

           AdRequest request = new AdRequest.Builder().Build();

        banner.LoadAd(request);
    }
   
	// Update is called once per frame
	void Update () {
      
        // While HideBanner stays 0, the banner built in Start is shown on every frame.
        if(PlayerPrefs.GetInt("HideBanner")==0){
          banner.Show();
        }

        if (PlayerPrefs.GetInt("HideBanner") == 1)
        {
            banner.Destroy();
        }

	}
}
