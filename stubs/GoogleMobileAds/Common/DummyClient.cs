// Stand-in for the ad SDK's platform client: contacts no network, loads at once and writes each call to standard output; see README.md.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
	internal class DummyClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		readonly IAdListener listener;
		string ad;
		bool loaded;

		public DummyClient(IAdListener listener) {
			this.listener = listener;
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) {
			ad = "banner " + adUnitId + " " + position;
			Write("created");
		}

		public void CreateInterstitialAd(string adUnitId) {
			ad = "interstitial " + adUnitId;
			Write("created");
		}

		public void LoadAd(AdRequest request) {
			// Loading always succeeds here, at once; the real SDK can fail, for example with no
			// network.
			loaded = true;
			Write("loaded");
			listener?.FireAdLoaded();
		}

		public bool IsLoaded() => loaded;
		public void ShowBannerView() => Write("shown");
		public void HideBannerView() => Write("hidden");
		public void DestroyBannerView() => Write("destroyed");
		public void ShowInterstitial() => Write("shown");
		public void DestroyInterstitial() => Write("destroyed");

		void Write(string what) => Console.WriteLine("ad " + ad + " " + what);
	}
}
