// Stand-ins for the ad and share plugins the game links on the device: Unity Ads, Google Mobile
// Ads (AdMob banners), Leadbolt (AdController) and the native share/AdMob plugin (Share). No ad
// network is reached; each records what it is asked in UnityEngine.Host.AdCalls.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string appId, bool testMode = false)
		{
			Host.adsInitialized = true;
			Host.AdCalls.Add("Advertisement.Initialize " + appId);
		}

		/// <summary>An ad is ready once the service was initialized.</summary>
		public static bool isReady() { return Host.adsInitialized; }

		public static void Show() { Host.AdCalls.Add("Advertisement.Show"); }
	}
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	/// <summary>A banner counts as live in Host.LiveBanners from its creation until Destroy.</summary>
	public class BannerView
	{
		readonly string adUnitId;
		bool destroyed;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			Host.LiveBanners++;
		}

		public void LoadAd(AdRequest request) { Host.AdCalls.Add("BannerView.LoadAd " + adUnitId); }
		public void Show() { Host.AdCalls.Add("BannerView.Show"); }

		public void Destroy()
		{
			Host.AdCalls.Add("BannerView.Destroy");
			if (!destroyed) Host.LiveBanners--;
			destroyed = true;
		}
	}
}

/// <summary>Leadbolt's ad controller.</summary>
public static class AdController
{
	public const string TYPE_DISPLAY = "display";
	public static void initAdWithSectionId(string sectionId, string adType) { Host.AdCalls.Add("AdController.initAdWithSectionId " + sectionId + " " + adType); }
	public static void loadAdToCache() { Host.AdCalls.Add("AdController.loadAdToCache"); }
	public static void loadAd() { Host.AdCalls.Add("AdController.loadAd"); }
}

/// <summary>The native plugin that opens the device's share sheet and shows AdMob interstitials.</summary>
public static class Share
{
	public static void share() { Host.AdCalls.Add("Share.share"); }
	public static void DisplayAdmob() { Host.AdCalls.Add("Share.DisplayAdmob"); }
}
