// Stand-in for the ad networks (Heyzap, AdMob, Unity Ads): each call is logged on one line, no ad is fetched.
using System;

public static class AdsManager {
	public static bool bannerShown;

	public static void ShowHeyzapInterstitial() { Console.WriteLine("ad: Heyzap interstitial"); }
	public static void ShowAdmobInterstitial() { Console.WriteLine("ad: AdMob interstitial"); }
	public static void ShowBanner() { Console.WriteLine("ad: banner shown"); bannerShown = true; }
	public static void HideBanner() { Console.WriteLine("ad: banner hidden"); bannerShown = false; }
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;
		public static void Initialize(string gameId, bool testMode) { Console.WriteLine("ad: Unity Ads initialized"); initialized = true; }
		public static bool isReady(string placementId) => initialized;
		public static void Show(string placementId, object options) { Console.WriteLine("ad: Unity Ads video"); }
	}
}

// The scripts import it and use nothing from it.
namespace GoogleMobileAds.Api { }
