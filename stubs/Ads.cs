// Stand-ins for the three ad networks (Unity Ads, Chartboost, Google Mobile Ads and its demo
// script): no ads are fetched or shown; each ad shown prints one line naming it.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize(string appId, bool testMode) {
			initialized = true;
		}

		public static bool IsReady() {
			return initialized;
		}

		public static void Show() {
			Console.WriteLine("Unity Ads: video ad shown");
		}
	}
}

namespace ChartboostSDK {
	public enum CBLocation { GameScreen }

	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) {
		}

		public static void showInterstitial(CBLocation location) {
			Console.WriteLine("Chartboost: interstitial shown at " + location);
		}
	}
}

namespace GoogleMobileAds {
	public class GoogleMobileAdsDemoScript : UnityEngine.MonoBehaviour {
		public void ShowInterstitial() {
			Console.WriteLine("AdMob: interstitial shown");
		}
	}
}
