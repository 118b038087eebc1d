// Stand-in for Unity Ads (UnityEngine.Advertisements). There is no ad network here: after
// Initialize no ad is ever ready or showing, and Show reports Failed.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isInitialized { get; internal set; }
		public static bool isShowing { get { return false; } }

		public static void Initialize (string appId, bool testMode) {
			isInitialized = true;
		}

		public static bool isReady () {
			return false;
		}

		public static void Show (string zoneId, ShowOptions options) {
			if (options != null && options.resultCallback != null) {
				options.resultCallback(ShowResult.Failed);
			}
		}
	}
}
