using UnityEngine;

/// <summary>
/// Receives AppLovin events by GameObject name; ApplovinInitialize registers the object named
/// "ApplovinEventListner" to get them.
/// </summary>
public class ApplovinListner : MonoBehaviour {

	void Start() {
		DontDestroyOnLoad(this.gameObject);
	}

	/// <summary>
	/// Interstitial and rewarded events are matched in two separate chains, so one event string can
	/// trigger one callback from each.
	/// </summary>
	private void onAppLovinEventReceived(string ev) {
		if (ev.Contains("DISPLAYEDINTER")) {
			//Called when an interstitial has been displayed.
		} else if (ev.Contains("HIDDENINTER")) {
			//Called when an interstitial is hidden.
			MisavikAdsMediation.misavikListner("Closed");
		} else if (ev.Contains("LOADEDINTER")) {
			//Called when an interstitial is loaded.
			MisavikAdsMediation.misavikListner("Loaded");
		} else if (ev.Equals("LOADINTERFAILED")) {
			//Called when an interstitial failed to load.
			MisavikAdsMediation.misavikListner("Failed");

			// An AppLovin interstitial load failure falls through to AdMob as the last network,
			// unless AdMob already holds a loaded ad.
			if (!MisavikAdsMediation.AdmobIsInterstitialReady()) {
				MisavikAdsMediation.AdmobInterstitialRequest(MisavikAdsMediation.misavikListner);
		    }
		}

		if (ev.Contains("REWARDAPPROVEDINFO")) {
			//Called when an rewarded video has been completed.
			MisavikAdsMediation.misavikListner("Complete");
		} else if (ev.Contains("LOADEDREWARDED")) {
			//Called when a rewarded video is loaded.
			MisavikAdsMediation.misavikListner("Loaded");
		} else if (ev.Contains("LOADREWARDEDFAILED")) {
			//Called when a rewarded video failed to load.
			MisavikAdsMediation.misavikListner("Failed");
		} else if (ev.Contains("HIDDENREWARDED")) {
			//Called when a rewarded video has been hidden.
		}
	}
}
