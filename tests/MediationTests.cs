using System;
using System.Collections.Generic;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// MisavikAds keeps its state in statics, and so do the SDK stand-ins: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MediationTests {
	List<string> heard = new List<string>();

	// Each test starts as a fresh run of the program: no ad held by any network, no handler left
	// subscribed, mediation started as the screen starts it.
	public MediationTests() {
		Restart();
	}

	static void Restart() {
		// Passing null resets the bool flags to false and clears the static events' backing fields
		// and AppLovin's listener name.
		foreach (Type sdk in new[] { typeof(Chartboost), typeof(AppLovin) })
			foreach (FieldInfo f in sdk.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
				f.SetValue(null, null);
		MisavikAdsMediation.admobInterstitial = null;
		// Fill runs before MisavikMediationStart, so start-up sees no network with an ad.
		Fill("");
		MisavikAdsMediation.MisavikMediationStart();
	}

	static void Fill(string networks, bool skip = false) {
		Environment.SetEnvironmentVariable("ADS_FILL", networks);
		// Setting the variable to null removes it, so AdsFill.Skip reads false.
		Environment.SetEnvironmentVariable("ADS_SKIP", skip ? "1" : null);
	}

	[Fact]
	public void InterstitialRequestFallsThroughChartboostApplovinAdmob() {
		Fill("unityads");
		MisavikAdsMediation.MisavikAdsInterstitialRequest(heard.Add);
		Assert.Equal(new[] { "Loaded" }, heard);

		Fill("admob");
		heard.Clear();
		MisavikAdsMediation.MisavikAdsInterstitialRequest(heard.Add);
		// Chartboost fails, AppLovin fails, then AdMob loads: three states from one request.
		Assert.Equal(new[] { "Failed", "Failed", "Loaded" }, heard);
		Assert.True(MisavikAdsMediation.MisavikAdsIsInterstitialReady());

		// Chartboost's load handler left from the failure above must not report "Loaded" twice.
		Fill("chartboost");
		heard.Clear();
		MisavikAdsMediation.ChartboostInterstitialRequest(heard.Add);
		Assert.Equal(new[] { "Loaded" }, heard);

		// After Restart no network has an ad, so all three fail and nothing is ready.
		Restart();
		heard.Clear();
		MisavikAdsMediation.MisavikAdsInterstitialRequest(heard.Add);
		Assert.Equal(new[] { "Failed", "Failed", "Failed" }, heard);
		Assert.False(MisavikAdsMediation.MisavikAdsIsInterstitialReady());
	}

	[Fact]
	public void InterstitialShowUsesTheFirstReadyNetworkAndReportsClosed() {
		Fill("chartboost,applovin");
		// The Chartboost ad comes from the mediated request and the AppLovin ad from a direct
		// request, so both hold one. The first show takes Chartboost's, the second AppLovin's.
		MisavikAdsMediation.MisavikAdsInterstitialRequest();
		MisavikAdsMediation.ApplovinInterstitialRequest();

		MisavikAdsMediation.MisavikAdsInterstitialShow(heard.Add);
		Assert.Equal(new[] { "Closed" }, heard);
		Assert.False(MisavikAdsMediation.ChartboostIsInterstitialReady());
		Assert.True(MisavikAdsMediation.ApplovinIsInterstitialReady());

		MisavikAdsMediation.MisavikAdsInterstitialShow(heard.Add);
		Assert.Equal(new[] { "Closed", "Closed" }, heard);
		Assert.False(MisavikAdsMediation.MisavikAdsIsInterstitialReady());
	}

	[Fact]
	public void RewardedRequestEndsAtApplovinAndShowReportsCompleteOrSkipped() {
		MisavikAdsMediation.MisavikAdsRewardedVideoRequest(heard.Add);
		Assert.Equal(new[] { "Failed", "Failed" }, heard);
		// With every network failing, no AdMob interstitial is created.
		Assert.Null(MisavikAdsMediation.admobInterstitial);

		// Each state comes once, whatever the earlier load or show left subscribed.
		Fill("chartboost", skip: true);
		heard.Clear();
		MisavikAdsMediation.MisavikAdsRewardedVideoRequest(heard.Add);
		MisavikAdsMediation.MisavikAdsRewardedVideoShow(heard.Add);
		Assert.Equal(new[] { "Loaded", "Skipped", "Closed" }, heard);

		Fill("chartboost");
		heard.Clear();
		MisavikAdsMediation.MisavikAdsRewardedVideoShow(heard.Add);
		MisavikAdsMediation.MisavikAdsRewardedVideoShow(heard.Add);
		Assert.Equal(new[] { "Loaded", "Complete", "Closed" }, heard);
	}

	[Fact]
	public void DirectCallsReportEachNetworksResults() {
		// Advertisement.IsReady needs unityads in ADS_FILL, so this show, made before Fill, is
		// heard as Failed. The Finished result that follows is heard as Complete.
		MisavikAdsMediation.UnityAdsRewardedVideoShow(heard.Add);
		Fill("unityads,admob,applovin");
		MisavikAdsMediation.UnityAdsInterstitialShow(heard.Add);
		Assert.Equal(new[] { "Failed", "Complete" }, heard);

		heard.Clear();
		MisavikAdsMediation.AdmobInterstitialRequest(heard.Add);
		MisavikAdsMediation.AdmobInterstitialShow(heard.Add);
		Assert.Equal(new[] { "Loaded", "Closed" }, heard);
		Assert.False(MisavikAdsMediation.AdmobIsInterstitialReady());

		// AppLovin's events reach ApplovinListner through the object ApplovinInitialize names.
		heard.Clear();
		MisavikAdsMediation.ApplovinRewardedVideoRequest(heard.Add);
		MisavikAdsMediation.ApplovinRewardedVideoShow(heard.Add);
		Assert.Equal(new[] { "Loaded", "Complete" }, heard);
	}

	static MediationTest OpenScreen() {
		// The event is static and outlives each test. Removing the handler first, which does
		// nothing if it is absent, keeps it from being subscribed twice and building two screens.
		SceneManager.sceneLoaded -= Program.SceneLoaded;
		SceneManager.sceneLoaded += Program.SceneLoaded;
		MisavikAdsMediation.MisavikTestMediation();
		// A zero-second frame runs the new screen's Awake and Start without advancing the wait
		// clock.
		Engine.Frame(0);
		return Program.screen;
	}

	[Fact]
	public void ScreenLightsFollowTheNetworksAndButtonsWriteTheStatus() {
		MediationTest screen = OpenScreen();
		Assert.Equal(Color.red, screen.chartboostInterstitialStatusLight.color);

		Fill("chartboost");
		screen.ChartboostInterstitialRequest();
		// The status text is written inside the button's call, but the lights change only on the
		// next frame's Update, hence Frame(0) below.
		Assert.Equal("Chartboost Interstitial Loaded", screen.status.text);
		Engine.Frame(0);
		Assert.Equal(Color.green, screen.chartboostInterstitialStatusLight.color);
		Assert.Equal(Color.green, screen.misavikAdsInterstitialStatusLight.color);
		Assert.Equal(Color.red, screen.chartboostRewardedStatusLight.color);
		Assert.Equal(Color.red, screen.admobInterstitialStatusLight.color);
	}

	[Fact]
	public void InitAdsRequestsBothAdsThreeSecondsAfterTheScreenOpens() {
		Fill("chartboost");
		MediationTest screen = OpenScreen();
		// The three-second wait counts from the frame in which it started. 2.9f is not there yet;
		// adding 0.1f gives about 3.0000001 in double, which reaches resumeAt.
		Engine.Frame(2.9f);
		Assert.False(MisavikAdsMediation.MisavikAdsIsInterstitialReady());

		Engine.Frame(0.1f);
		Assert.True(MisavikAdsMediation.MisavikAdsIsInterstitialReady());
		Assert.True(MisavikAdsMediation.MisavikAdsIsRewardedVideoReady());
		Assert.Equal("MisavikAds Rewarded Video Loaded", screen.status.text);
	}
}
