// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api, AdMob), an ad service that can't run
// here: only the members that src/ calls. A load succeeds where ADS_FILL names admob; each event
// fires inside the call that causes it.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class InterstitialAd {
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			if (AdsFill.Has("admob")) {
				loaded = true;
				if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
			} else if (OnAdFailedToLoad != null) {
				OnAdFailedToLoad(this, new AdFailedToLoadEventArgs());
			}
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			if (loaded && OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy() {
			loaded = false;
		}
	}
}
