// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), an ad service that can't run here:
// only the members that src/ calls. A placement is ready once initialised where ADS_FILL names
// unityads; a show reports its result to the callback at once.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isInitialized;

		public static void Initialize(string gameId, bool testMode) {
			isInitialized = true;
		}

		public static bool IsReady(string placementId) {
			return isInitialized && AdsFill.Has("unityads");
		}

		public static void Show(string placementId, ShowOptions options) {
			if (!IsReady(placementId))
				options.resultCallback(ShowResult.Failed);
			else
				options.resultCallback(AdsFill.Skip ? ShowResult.Skipped : ShowResult.Finished);
		}
	}
}
