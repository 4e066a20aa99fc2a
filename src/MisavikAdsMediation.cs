using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class MisavikAdsMediation {
	public delegate void MisavikAdsListner(string state);
	public static MisavikAdsListner misavikListner;

    public static string unityAdsGameID = string.Empty;
	public static string unityAdsInterstitialID = "video";
	public static string unityAdsRewardedVideoID = "rewardedVideo";

	public static InterstitialAd admobInterstitial;

	public static string applovinSDKKey = "YOUR_APPLOVIN_SDK_KEY";

	/**
	 * Misavik's listner, listens for various calls from the different mediation networks.  All
	 * calls that may be toggled by these networks converge into MisavikAd*Request 
	 * and MisavikAd*Show.  This is the only bridge between MisavikAds and the 3rd party mediation networks.  
	 * Only this script and the mediation listners should have any reference to these network functions or libraries.
	 */
	
	static void listnerEvent(string state) {
		if (state == "Failed") {

		} else if (state == "Loaded") {

		} else if (state == "Closed") {

		} else if (state == "Complete") {

		} else if (state == "Skipped") {
		}
	}
	
	/**
	 * MisavikMediationStart will initialize all Mediation networks.
	 */
	public static void MisavikMediationStart() {
		if (!UnityAdsIsInitialized()) {
            UnityAdsInit();
		}
		if (!Chartboost.isInitialized()) {
			Chartboost.Create();
		}
		ApplovinInitialize();
	}

	public static void MisavikTestMediation() {
		UnityEngine.SceneManagement.SceneManager.LoadScene("MisavikTestScene");
	}

	/**
	 * MisavikAdsIsInterstitialReady returns boolean false, or true if the call captures that an Interstital Ad is cached and ready.
	 */
	public static bool MisavikAdsIsInterstitialReady() {
		if (UnityAdsIsInterstitialReady())
			return UnityAdsIsInterstitialReady();
		if (ChartboostIsInterstitialReady())
			return ChartboostIsInterstitialReady();
		if (ApplovinIsInterstitialReady())
			return ApplovinIsInterstitialReady();
		if(AdmobIsInterstitialReady())
			return AdmobIsInterstitialReady();
		return false;
	}

	/**
	 * MisavikAdsInterstitialRequest calls all network asset loaders to make sure they are ready to play an Interstitial video when requested to by the developer via MisavikAdsInterstitialShow
	 */
	public static void MisavikAdsInterstitialRequest(MisavikAdsListner listner = null) {
		// Every entry point resets the shared callback first, so a call without a listener drops
		// any listener passed earlier and falls back to listnerEvent.
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		// Unity Ads is never asked to load here; when it is uninitialized or not ready, the chain
		// starts at Chartboost, whose load failure moves on to AppLovin.
		if (!UnityAdsIsInitialized()) {
            UnityAdsInit();
			ChartboostInterstitialRequest(misavikListner);
		} else if (!UnityAdsIsInterstitialReady()) {
			ChartboostInterstitialRequest(misavikListner);
		} else {
            // Unity Ads already has the placement cached, so the caller gets "Loaded" at once
            // without any network request.
            misavikListner("Loaded");
		}
	}

	/**
	 * MisavikAdsInterstitialShow will play an interstitial Ad from the first network that has one ready.
	 */
	public static void MisavikAdsInterstitialShow(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		// Shows from the first ready network in the order Unity Ads, Chartboost, AppLovin, AdMob;
		// when none is ready nothing happens and no callback fires.
		if (UnityAdsIsInterstitialReady()) {
			UnityAdsInterstitialShow(misavikListner);
		} else if (ChartboostIsInterstitialReady()) {
            ChartboostInterstitialShow(misavikListner);
		} else if (ApplovinIsInterstitialReady()) {
            ApplovinInterstitialShow(misavikListner);
		} else if (AdmobIsInterstitialReady()) {
			AdmobInterstitialShow(misavikListner);
		}
	}

	/**
	 * MisavikAdsIsRewardedVideoReady returns boolean false, or true if the call captures that a Rewarded Video Ad is cached and ready.
	 */
	public static bool MisavikAdsIsRewardedVideoReady() {
		// AdMob is not consulted for rewarded video; only Unity Ads, Chartboost and AppLovin are
		// checked.
		if (UnityAdsIsRewardedVideoReady())
			return UnityAdsIsRewardedVideoReady();
		if (ChartboostIsRewardedVideoReady())
			return ChartboostIsRewardedVideoReady();
		if (ApplovinIsRewardedVideoReady())
			return ApplovinIsRewardedVideoReady();
		return false;
	}

	/**
	 * MisavikAdsRewardedVideoRequest calls all network asset loaders to make sure they are ready to play an RewardedVideo when requested to by the developer via 
	 * MisavikAdsRewardedVideoShow
	 */
	public static void MisavikAdsRewardedVideoRequest(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		if (!UnityAdsIsInitialized()) {
            UnityAdsInit();
			ChartboostRewardedVideoRequest(misavikListner);
		} else if (!UnityAdsIsRewardedVideoReady()) {
			ChartboostRewardedVideoRequest(misavikListner);
		} else {
            misavikListner("Loaded");
		}
	}

	/**
	 * MisavikAdsRewardedVideoShow will play a Rewarded Video from the first network that has one ready, or request one if none is ready.
	 */
	public static void MisavikAdsRewardedVideoShow(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		if (UnityAdsIsRewardedVideoReady()) {
			UnityAdsRewardedVideoShow(misavikListner);
		} else if (ChartboostIsRewardedVideoReady()) {
            ChartboostRewardedVideoShow(misavikListner);
		} else if (ApplovinIsRewardedVideoReady()) {
            ApplovinRewardedVideoShow(misavikListner);
		} else {
			ChartboostRewardedVideoRequest(misavikListner);
		}
	}

	/**
	* Admob Interstital Calls with callbacks to Misavik's Listner.
	*/
	public static bool AdmobIsInterstitialReady()
	{
		if (admobInterstitial != null) {
			// Null until AdmobInterstitialRequest has run at least once, so this reports false
			// before any request.
			return admobInterstitial.IsLoaded();
		}
		return false;
	}
	

	public static void AdmobInterstitialRequest(MisavikAdsListner listner = null)
	{
		string admobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
		// Each request replaces the stored ad object; handlers attached to the earlier one stay on
		// it.
		admobInterstitial = new InterstitialAd(admobInterstitialID);
		AdRequest request = new AdRequest.Builder().Build();
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		admobInterstitial.OnAdFailedToLoad += admobInterstitialFailedToLoad;
		admobInterstitial.OnAdLoaded += admobInterstitialLoaded;
		admobInterstitial.LoadAd(request);
	}
	

	public static void AdmobInterstitialShow(MisavikAdsListner listner = null)
	{
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		// OnAdLoaded is added again here; the handler removes itself after it fires, so each added
		// copy reports "Loaded" once.
		admobInterstitial.OnAdLoaded += admobInterstitialLoaded;
		admobInterstitial.OnAdClosed += admobInterstitialClosed;
		admobInterstitial.Show();
	}
	
	/// <summary>
	/// Each handler removes itself after firing, so it fires once per subscription and must be
	/// added again for the next load or show.
	/// </summary>
	static void admobInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		misavikListner("Failed");
		admobInterstitial.OnAdFailedToLoad -= admobInterstitialFailedToLoad;
	}
	
	static void admobInterstitialLoaded(object sender, EventArgs args) {
		misavikListner("Loaded");
		admobInterstitial.OnAdLoaded -= admobInterstitialLoaded;
	}
	
	static void admobInterstitialClosed(object sender, EventArgs args) {
		misavikListner("Closed");
		admobInterstitial.OnAdClosed -= admobInterstitialClosed;
		// The closed ad is destroyed and the field still points at it, so a new
		// AdmobInterstitialRequest is needed before the next show.
		admobInterstitial.Destroy();
	}

	/**
	* Unity Ads Calls with callbacks to Misavik's Listner.
	*/
	public static void UnityAdsInit() {
        unityAdsGameID = "YOUR_UNITY_ADS_GAME_ID";
		// The second argument is the test-mode flag, passed as false.
		Advertisement.Initialize(unityAdsGameID, false);
	}

	public static bool UnityAdsIsInitialized() {
        return Advertisement.isInitialized;
	}

	public static bool UnityAdsIsInterstitialReady() {
		return Advertisement.IsReady(unityAdsInterstitialID);
	}

	public static void UnityAdsInterstitialShow(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		ShowOptions options = new ShowOptions();
		options.resultCallback = unityAdsListner;
		Advertisement.Show(unityAdsInterstitialID, options);
	}

	public static bool UnityAdsIsRewardedVideoReady() {
		return Advertisement.IsReady(unityAdsRewardedVideoID);
	}

	public static void UnityAdsRewardedVideoShow(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		ShowOptions options = new ShowOptions();
		options.resultCallback = unityAdsListner;
		Advertisement.Show(unityAdsRewardedVideoID, options);
	}

	/// <summary>
	/// Maps Unity Ads results onto the shared states: Finished gives "Complete", Skipped gives
	/// "Skipped", Failed gives "Failed".
	/// </summary>
	private static void unityAdsListner(ShowResult result) {
		switch (result)
		{
		case ShowResult.Finished:
            UnityEngine.Debug.Log ("Ad Finished. Rewarding player...");
			misavikListner("Complete");
			break;
		case ShowResult.Skipped:
            UnityEngine.Debug.Log ("Ad skipped. Son, I am dissapointed in you");
			misavikListner("Skipped");
			break;
		case ShowResult.Failed:
            UnityEngine.Debug.Log ("I swear this has never happened to me before");
			misavikListner("Failed");
			break;
		}
	}

	/**
	* Chartboost Calls with callbacks to Misavik's Listner.
	*/
	public static bool ChartboostIsInterstitialReady() {
		return Chartboost.hasInterstitial(CBLocation.Default);
	}

	public static void ChartboostInterstitialRequest(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		// Handlers are added only when a cache is started, and the one that fires removes both; if an
		// ad is already cached, "Loaded" is sent at once.
		if (!ChartboostIsInterstitialReady()) {
			Chartboost.didFailToLoadInterstitial += chartboostInterstitialFailedToLoad;
			Chartboost.didCacheInterstitial += chartboostInterstitialLoaded;
			Chartboost.cacheInterstitial(CBLocation.Default);
		} else {
            misavikListner("Loaded");
		}
	}

	public static void ChartboostInterstitialShow(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		Chartboost.didCloseInterstitial += chartboostInterstitialClosed;
		Chartboost.showInterstitial(CBLocation.Default);
	}

	static void chartboostInterstitialFailedToLoad(CBLocation location, CBImpressionError error) {
		misavikListner("Failed");
		// A Chartboost load failure moves the interstitial chain on to AppLovin, which reports
		// back through ApplovinListner.
		ApplovinInterstitialRequest(misavikListner);
		Chartboost.didFailToLoadInterstitial -= chartboostInterstitialFailedToLoad;
		Chartboost.didCacheInterstitial -= chartboostInterstitialLoaded;
	}
	static void chartboostInterstitialLoaded(CBLocation location) {
		misavikListner("Loaded");
		Chartboost.didCacheInterstitial -= chartboostInterstitialLoaded;
		Chartboost.didFailToLoadInterstitial -= chartboostInterstitialFailedToLoad;
	}
	static void chartboostInterstitialClosed(CBLocation location) {
		misavikListner("Closed");
		Chartboost.didCloseInterstitial -= chartboostInterstitialClosed;
	}

	
	public static bool ChartboostIsRewardedVideoReady() {
		return Chartboost.hasRewardedVideo(CBLocation.Default);
	}
	
	public static void ChartboostRewardedVideoRequest(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		if (!ChartboostIsRewardedVideoReady()) {
			Chartboost.didFailToLoadRewardedVideo += chartboostRewardedVideoFailedToLoad;
			Chartboost.didCacheRewardedVideo += chartboostRewardedVideoCached;
			Chartboost.cacheRewardedVideo(CBLocation.Default);
		} else {
            misavikListner("Loaded");
		}
	}
	
	public static void ChartboostRewardedVideoShow(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		// A rewarded show can send several states in turn, such as "Complete" and then "Closed",
		// and each handler removes itself after its first call; "Complete" also removes "Skipped", as a
		// dismissal follows every ending, and "Closed", which comes last, removes whichever is left.
		Chartboost.didDismissRewardedVideo += chartboostRewardedVideoSkipped;
		Chartboost.didCloseRewardedVideo += chartboostRewardedVideoClosed;
		Chartboost.didCompleteRewardedVideo += chartboostRewardedVideoComplete;
		Chartboost.showRewardedVideo(CBLocation.Default);
	}
	
	static void chartboostRewardedVideoFailedToLoad(CBLocation location, CBImpressionError error) {
		misavikListner("Failed");
		// A failed rewarded cache passes the request on to AppLovin, the last network in the
		// rewarded chain.
		ApplovinRewardedVideoRequest(misavikListner);
		Chartboost.didFailToLoadRewardedVideo -= chartboostRewardedVideoFailedToLoad;
		Chartboost.didCacheRewardedVideo -= chartboostRewardedVideoCached;
	}
	static void chartboostRewardedVideoCached(CBLocation location) {
		misavikListner("Loaded");
		Chartboost.didCacheRewardedVideo -= chartboostRewardedVideoCached;
		Chartboost.didFailToLoadRewardedVideo -= chartboostRewardedVideoFailedToLoad;
	}
	static void chartboostRewardedVideoSkipped(CBLocation location) {
		misavikListner("Skipped");
		Chartboost.didDismissRewardedVideo -= chartboostRewardedVideoSkipped;
	}
	static void chartboostRewardedVideoClosed(CBLocation location) {
		misavikListner("Closed");
		Chartboost.didCloseRewardedVideo -= chartboostRewardedVideoClosed;
		Chartboost.didDismissRewardedVideo -= chartboostRewardedVideoSkipped;
		Chartboost.didCompleteRewardedVideo -= chartboostRewardedVideoComplete;
	}
	static void chartboostRewardedVideoComplete(CBLocation location, int reward) {
		misavikListner("Complete");
		Chartboost.didCompleteRewardedVideo -= chartboostRewardedVideoComplete;
		Chartboost.didDismissRewardedVideo -= chartboostRewardedVideoSkipped;
	}


	/**
	*	Applovin Calls with callbacks to Misavik's Listner.
	*/
	public static void ApplovinInitialize() {
		// The object keeps itself across scene loads, so a later call reuses the one made first.
		GameObject applovinObject = GameObject.Find("ApplovinEventListner");
		if (applovinObject == null) {
			applovinObject = new GameObject("ApplovinEventListner");
			applovinObject.AddComponent<ApplovinListner>();
		}
		
		AppLovin.SetSdkKey(applovinSDKKey);
		AppLovin.InitializeSdk();
		// AppLovin sends its events to the GameObject with this name, which
		// ApplovinListner.onAppLovinEventReceived receives.
		AppLovin.SetUnityAdListener(applovinObject.name);
	}
	
	public static bool ApplovinIsInterstitialReady() {
		return AppLovin.HasPreloadedInterstitial();
	}
	
	public static void ApplovinInterstitialRequest(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		if (!ApplovinIsInterstitialReady()) {
			// No "Loaded" is sent from here; it comes later from ApplovinListner when the preload
			// finishes.
			AppLovin.PreloadInterstitial();
		} else {
            misavikListner("Loaded");
		}
	}
	
	public static void ApplovinInterstitialShow(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		AppLovin.ShowInterstitial();
	}
	
	/* Rewarded */
	public static bool ApplovinIsRewardedVideoReady() {
		return AppLovin.IsIncentInterstitialReady();
	}
	
	public static void ApplovinRewardedVideoRequest(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		if (!ApplovinIsRewardedVideoReady()) {
			AppLovin.LoadRewardedInterstitial();
		} else {
            misavikListner("Loaded");
		}
	}
	
	public static void ApplovinRewardedVideoShow(MisavikAdsListner listner = null) {
		misavikListner = listnerEvent;
		if (listner != null)
			misavikListner = listner;
		AppLovin.ShowRewardedInterstitial();
	}
}
