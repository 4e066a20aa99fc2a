/*
 * Drives a Unity test screen for the MisavikAdsMediation layer. Every frame it asks the mediation
 * layer whether each network's interstitial and rewarded ads are ready, and paints a matching
 * status light green or red. The public methods request or show ads through static
 * MisavikAdsMediation calls, each passing a listener. The listener receives a state string and
 * writes a message into the status text. Awake starts mediation, then a coroutine requests one
 * mediated interstitial and one rewarded video.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MediationTest : MonoBehaviour {

    /// <summary>
    /// Shared by every listener, so each handled state overwrites the previous message and only the
    /// latest event stays visible.
    /// </summary>
    public Text status;

    //Status Lights
    public Image misavikAdsInterstitialStatusLight;

    public Image misavikAdsRewardedStatusLight;

    public Image unityAdsInterstitialStatusLight;

    public Image unityAdsRewardedStatusLight;

    public Image chartboostInterstitialStatusLight;

    public Image chartboostRewardedStatusLight;

    public Image applovinInterstitialStatusLight;

    public Image applovinRewardedStatusLight;

    //Network Specific

    public Image admobInterstitialStatusLight;

    /// <summary>
    /// Only two outcomes exist, so an ad that was never requested and one that failed to load both
    /// show red.
    /// </summary>
    Color NetworkAdStatusLightHandler(bool isReady) {
        if (isReady)
            return Color.green;
        else
            return Color.red;
    }
    // Use this for initialization
    void Awake() {
        // Lights are painted once before mediation is started, then Update repaints them every
        // frame after that.
        UpdateStatusLights();

        // The requests in InitAds are made three seconds after this call, not immediately.
        MisavikAdsMediation.MisavikMediationStart();
        StartCoroutine(InitAds());
    }

    /// <summary>
    /// Waits 3 seconds, then requests one interstitial and one rewarded video. The results are
    /// reported through the same listeners the buttons use. Awake starts it with StartCoroutine.
    /// </summary>
    IEnumerator InitAds() {
       // WaitForSeconds counts scaled time, so a Time.timeScale of zero would hold the requests
       // back indefinitely.
       yield return new WaitForSeconds(3);
        LoadInterstitial();
        LoadRewardedVideo();
    }
	// Update is called once per frame
	void Update () {
        // Polling costs nine readiness queries per frame, which keeps the lights current without
        // any callback from the networks.
        UpdateStatusLights();
    }

    void UpdateStatusLights() {
        // The first two lights show mediated readiness across networks. The rest query single
        // networks, and AdMob has only an interstitial light.
        misavikAdsInterstitialStatusLight.color = NetworkAdStatusLightHandler(MisavikAdsMediation.MisavikAdsIsInterstitialReady());
        misavikAdsRewardedStatusLight.color = NetworkAdStatusLightHandler(MisavikAdsMediation.MisavikAdsIsRewardedVideoReady());
        admobInterstitialStatusLight.color = NetworkAdStatusLightHandler(MisavikAdsMediation.AdmobIsInterstitialReady());
        unityAdsInterstitialStatusLight.color = NetworkAdStatusLightHandler(MisavikAdsMediation.UnityAdsIsInterstitialReady());
        unityAdsRewardedStatusLight.color = NetworkAdStatusLightHandler(MisavikAdsMediation.UnityAdsIsRewardedVideoReady());
        chartboostInterstitialStatusLight.color = NetworkAdStatusLightHandler(MisavikAdsMediation.ChartboostIsInterstitialReady());
        chartboostRewardedStatusLight.color = NetworkAdStatusLightHandler(MisavikAdsMediation.ChartboostIsRewardedVideoReady());
        applovinInterstitialStatusLight.color = NetworkAdStatusLightHandler(MisavikAdsMediation.ApplovinIsInterstitialReady());
        applovinRewardedStatusLight.color = NetworkAdStatusLightHandler(MisavikAdsMediation.ApplovinIsRewardedVideoReady());
       

    }

   public void LoadInterstitial() {
        // The listener passed here also receives the later show states if ShowInterstitial passes
        // the same method.
        MisavikAdsMediation.MisavikAdsInterstitialRequest(InterstitialListner);
    }

    public void ShowInterstitial() {

        // When no ad is ready, the method requests one instead of showing. A first press after a
        // failure reloads, and a press after "Loaded" shows the ad.
        if (MisavikAdsMediation.MisavikAdsIsInterstitialReady()) {
            MisavikAdsMediation.MisavikAdsInterstitialShow(InterstitialListner);
        } else {
            MisavikAdsMediation.MisavikAdsInterstitialRequest(InterstitialListner);
        }


    }

    /// <summary>
    /// States other than the four compared strings, such as "Skipped", leave the status text
    /// unchanged.
    /// </summary>
    void InterstitialListner(string state) {
        if (state == "Complete") {
            status.text = "MisavikAds Interstitial Watched";
            
        }
        if (state == "Failed")
            status.text = "MisavikAds Interstitial Failed To Load";
        if (state == "Loaded")
            status.text = "MisavikAds Interstitial Loaded";
        if (state == "Closed")
            status.text = "MisavikAds Interstitial Closed";
    }

    public void LoadRewardedVideo() {
        MisavikAdsMediation.MisavikAdsRewardedVideoRequest(RewardedVideoListner);
    }

    public void ShowRewardedVideo() {

        // Same ready-or-request fallback as ShowInterstitial, applied to rewarded video.
        if (MisavikAdsMediation.MisavikAdsIsRewardedVideoReady()) {
            MisavikAdsMediation.MisavikAdsRewardedVideoShow(RewardedVideoListner);
        } else {
            MisavikAdsMediation.MisavikAdsRewardedVideoRequest(RewardedVideoListner);
        }


    }

    /// <summary>
    /// There is no "Closed" branch, so closing a rewarded video keeps whatever message was last
    /// written, for example "Watched" after "Complete".
    /// </summary>
    void RewardedVideoListner(string state) {
        if (state == "Complete") {
            status.text = "MisavikAds Rewarded Video Watched";
            
        }
        if (state == "Skipped")
            status.text = "MisavikAds Rewarded Video Skipped";
        if (state == "Failed")
            status.text = "MisavikAds Rewarded Video Failed To Load";
        if (state == "Loaded")
            status.text = "MisavikAds Rewarded Video Loaded";
    }

    /*     Network Specific Ad Calls     */
    /*     Admob Ads    */

    bool AdmobIsInterstitialReady() {
        return MisavikAdsMediation.AdmobIsInterstitialReady();
    }

    public void AdmobInterstitialRequest() {
        // The request goes straight to AdMob, bypassing the mediated interstitial, so it does not
        // change the first light.
        MisavikAdsMediation.AdmobInterstitialRequest(admobListner);
    }

    public void AdmobInterstitialShow() {
        // Unlike ShowInterstitial, this call has no readiness check and no fallback request. Any
        // outcome arrives only through admobListner.
        MisavikAdsMediation.AdmobInterstitialShow(admobListner);
    }

    void admobListner(string state) {
        if (state == "Failed")
            status.text = "Admob Interstitial Failed To Load";
        if (state == "Loaded")
            status.text = "Admob Interstitial Ready";
        if (state == "Closed")
            status.text = "Admob Interstitial Viewed";
        // "Complete" and "Skipped" run empty blocks, so for AdMob only "Closed" reports that the
        // ad was seen.
        if (state == "Complete") {

        }
        if (state == "Skipped")
        {
            
        }
    }



    /*    UnityAds Direct Calls        */
    public void UnityAdsInterstitialShow() {
        // This class offers only show calls for UnityAds. Any loading shown on the UnityAds lights
        // comes from the mediation layer itself.
        MisavikAdsMediation.UnityAdsInterstitialShow(unityAdsInterstitialListner);
    }
    public void UnityAdsRewardedVideoShow() {
        MisavikAdsMediation.UnityAdsRewardedVideoShow(unityAdsRewardedVideoListner);
    }

    void unityAdsInterstitialListner(string state) {
        if (state == "Failed")
            status.text = "UnityAds Interstitial Failed To Load";
        if (state == "Loaded")
            status.text = "UnityAds Interstitial Loaded";
        if (state == "Closed")
        {
        }
        // For this interstitial, "Complete" produces the "Closed" message, while the "Closed"
        // state itself writes nothing.
        if (state == "Complete")
            status.text = "UnityAds Interstitial Closed";
        if (state == "Skipped")
            status.text = "UnityAds Interstitial Skipped";
    }

    void unityAdsRewardedVideoListner(string state) {
        if (state == "Failed")
            status.text = "UnityAds Rewarded Video Failed To Load";
        if (state == "Loaded")
            status.text = "UnityAds Rewarded Video Ready";
        if (state == "Closed")
        {
           
        }
        // "Closed" is ignored here as well, so a rewarded video ends on "Viewed" or "Skipped".
        if (state == "Complete")
            status.text = "UnityAds Rewarded Video Viewed";
        if (state == "Skipped")
            status.text = "UnityAds Rewarded Video Skipped";

    }
    /***** Chartboost Direct Calls *****/

    public bool ChartboostIsInterstitialReady() {
      // Unlike AdmobIsInterstitialReady, this query is public. It returns the same value that
      // drives chartboostInterstitialStatusLight.
      return MisavikAdsMediation.ChartboostIsInterstitialReady();
    }

    public void ChartboostInterstitialRequest() {
        MisavikAdsMediation.ChartboostInterstitialRequest(chartboostInterstitialListner);
    }

    /// <summary>
    /// Shows without a readiness check. Result messages come from chartboostInterstitialListner.
    /// </summary>
    public void ChartboostInterstitialShow() {
        MisavikAdsMediation.ChartboostInterstitialShow(chartboostInterstitialListner);
    }

    public void ChartboostRewardedVideoRequest() {
        MisavikAdsMediation.ChartboostRewardedVideoRequest(chartboostRewardedVideoListner);
    }

    public void ChartboostRewardedVideoShow() {
        MisavikAdsMediation.ChartboostRewardedVideoShow(chartboostRewardedVideoListner);
    }

    /// <summary>
    /// Handles only "Failed", "Loaded" and "Closed". A "Complete" state from an interstitial leaves
    /// the text unchanged.
    /// </summary>
    void chartboostInterstitialListner(string state) {
        if (state == "Failed") {
            status.text = "Chartboost Interstitial Failed To Load";
        }
        if (state == "Loaded")
            status.text = "Chartboost Interstitial Loaded";
        if (state == "Closed")
            status.text = "Chartboost Interstitial Closed";
    }
    /// <summary>
    /// No "Closed" or "Skipped" branch, so those states keep the previous message.
    /// </summary>
    void chartboostRewardedVideoListner(string state) {
        if (state == "Failed")
            status.text = "Chartboost Rewarded Video Failed To Load";
        if (state == "Loaded")
            status.text = "Chartboost Rewarded Video Loaded";
        if (state == "Complete")
            status.text = "Chartboost Rewarded Video Viewed";
    

    }


    /**** Applovin Direct Calls ****/

    public void ApplovinInterstitialRequest() {
        MisavikAdsMediation.ApplovinInterstitialRequest(applovinInterstitialListner);
    }

    public void ApplovinInterstitialShow() {
        // Like the other direct show calls, this one does not check readiness first, so pressing
        // it before "Loaded" relies on the mediation layer's handling.
        MisavikAdsMediation.ApplovinInterstitialShow(applovinInterstitialListner);
    }

    public void ApplovinRewardedVideoRequest() {
        MisavikAdsMediation.ApplovinRewardedVideoRequest(applovinRewardedVideoListner);
    }

    public void ApplovinRewardedVideoShow() {
        MisavikAdsMediation.ApplovinRewardedVideoShow(applovinRewardedVideoListner);
    }

    void applovinInterstitialListner(string state) {
        if (state == "Failed")
            status.text = "Applovin Interstitial Failed To Load";
        if (state == "Loaded")
            status.text = "Applovin Interstitial Loaded";
        if (state == "Closed")
            status.text = "Applovin Interstitial Closed";
        // "Complete" and "Skipped" write nothing for the Applovin interstitial. The last message
        // after viewing is "Closed".
        if (state == "Complete")
        {
           
        }
        if (state == "Skipped")
        {
            
        }
    }

    void applovinRewardedVideoListner(string state) {
        if (state == "Failed")
            status.text = "Applovin Rewarded Video Failed To Load";
        if (state == "Loaded")
            status.text = "Applovin Rewarded Video Loaded";
        if (state == "Closed")
        {
            
        }
        // For rewarded video the outcome is reported through "Complete" or "Skipped", while
        // "Closed" above is ignored.
        if (state == "Complete")
            status.text = "Applovin Rewarded Video Viewed";
        if (state == "Skipped")
            status.text = "Applovin Rewarded Video Skipped";
    }
}
