// Stand-in for the AppLovin SDK, an ad service that can't run here: only the members that src/
// calls. A load succeeds where ADS_FILL names applovin; every event goes as a string, through
// GameObject.Find and SendMessage, to onAppLovinEventReceived of the object named by
// SetUnityAdListener, inside the call that causes it.
using UnityEngine;

public class AppLovin {
	static string listenerName;
	static bool interstitial, rewarded;

	public static void SetSdkKey(string sdkKey) {
	}

	public static void InitializeSdk() {
	}

	public static void SetUnityAdListener(string objectName) {
		listenerName = objectName;
	}

	public static bool HasPreloadedInterstitial() {
		return interstitial;
	}

	public static void PreloadInterstitial() {
		if (AdsFill.Has("applovin"))
			interstitial = true;
		Send(interstitial ? "LOADEDINTER" : "LOADINTERFAILED");
	}

	public static void ShowInterstitial() {
		if (!interstitial)
			return;
		interstitial = false;
		Send("DISPLAYEDINTER");
		Send("HIDDENINTER");
	}

	public static bool IsIncentInterstitialReady() {
		return rewarded;
	}

	public static void LoadRewardedInterstitial() {
		if (AdsFill.Has("applovin"))
			rewarded = true;
		Send(rewarded ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
	}

	public static void ShowRewardedInterstitial() {
		if (!rewarded)
			return;
		rewarded = false;
		if (!AdsFill.Skip)
			Send("REWARDAPPROVEDINFO");
		Send("HIDDENREWARDED");
	}

	static void Send(string ev) {
		GameObject.Find(listenerName).SendMessage("onAppLovinEventReceived", ev);
	}
}
