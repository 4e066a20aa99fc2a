// Stand-in for the Chartboost SDK (ChartboostSDK), an ad service that can't run here: only the
// members that src/ calls. A cache succeeds where ADS_FILL names chartboost; each event fires inside
// the call that causes it.
using System;

namespace ChartboostSDK {
	public class CBLocation {
		public static CBLocation Default = new CBLocation();
	}

	public enum CBImpressionError { NoAdFound }

	public class Chartboost {
		static bool created, interstitial, rewardedVideo;

		public static event Action<CBLocation> didCacheInterstitial, didCloseInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo, didDismissRewardedVideo, didCloseRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static bool isInitialized() {
			return created;
		}

		public static void Create() {
			created = true;
		}

		public static bool hasInterstitial(CBLocation location) {
			return interstitial;
		}

		public static void cacheInterstitial(CBLocation location) {
			if (AdsFill.Has("chartboost")) {
				interstitial = true;
				if (didCacheInterstitial != null) didCacheInterstitial(location);
			} else if (didFailToLoadInterstitial != null) {
				didFailToLoadInterstitial(location, CBImpressionError.NoAdFound);
			}
		}

		public static void showInterstitial(CBLocation location) {
			if (!interstitial)
				return;
			interstitial = false;
			if (didCloseInterstitial != null) didCloseInterstitial(location);
		}

		public static bool hasRewardedVideo(CBLocation location) {
			return rewardedVideo;
		}

		public static void cacheRewardedVideo(CBLocation location) {
			if (AdsFill.Has("chartboost")) {
				rewardedVideo = true;
				if (didCacheRewardedVideo != null) didCacheRewardedVideo(location);
			} else if (didFailToLoadRewardedVideo != null) {
				didFailToLoadRewardedVideo(location, CBImpressionError.NoAdFound);
			}
		}

		public static void showRewardedVideo(CBLocation location) {
			if (!rewardedVideo)
				return;
			rewardedVideo = false;
			if (!AdsFill.Skip && didCompleteRewardedVideo != null)
				didCompleteRewardedVideo(location, 1);
			// Dismissed on every ending, watched to the end or not.
			if (didDismissRewardedVideo != null) didDismissRewardedVideo(location);
			if (didCloseRewardedVideo != null) didCloseRewardedVideo(location);
		}
	}
}
