// Stand-in for the Google Mobile Ads SDK's API: the ads go through DummyClient, which contacts no network; see README.md.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView : IAdListener {
		readonly IGoogleMobileAdsBannerClient client;

		public event EventHandler<EventArgs> AdLoaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			client = new DummyClient(this);
			client.CreateBannerView(adUnitId, adSize, position);
		}

		/// <summary>
		/// AdLoaded is raised inside this call here, before it returns; the real SDK raises it
		/// later, once the ad has come over the network.
		/// </summary>
		public void LoadAd(AdRequest request) => client.LoadAd(request);
		public void Show() => client.ShowBannerView();
		public void Hide() => client.HideBannerView();
		public void Destroy() => client.DestroyBannerView();

		void IAdListener.FireAdLoaded() => AdLoaded?.Invoke(this, EventArgs.Empty);
		void IAdListener.FireAdFailedToLoad(string message) { }
		void IAdListener.FireAdOpened() { }
		void IAdListener.FireAdClosing() { }
		void IAdListener.FireAdClosed() { }
		void IAdListener.FireAdLeftApplication() { }
	}

	public class InterstitialAd {
		readonly IGoogleMobileAdsInterstitialClient client = new DummyClient(null);

		public InterstitialAd(string adUnitId) => client.CreateInterstitialAd(adUnitId);

		public void LoadAd(AdRequest request) => client.LoadAd(request);
		public bool IsLoaded() => client.IsLoaded();
		public void Show() => client.ShowInterstitial();
	}
}
