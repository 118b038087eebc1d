// Stand-in for the Umeng analytics SDK: there is no analytics service here, so each session call
// is printed as `Umeng: ` and what it did.
using System;

namespace Umeng {
	public static class Analytics {
		public static string AppKey = "stand-in-app-key";
		public static string ChannelId = "stand-in-channel";

		public static void onResume (string appKey, string channelId) {
			Console.WriteLine("Umeng: session resumed, app key " + appKey + ", channel " + channelId);
		}

		public static void onPause () {
			Console.WriteLine("Umeng: session paused");
		}

		public static void onKillProcess () {
			Console.WriteLine("Umeng: session closed");
		}
	}
}
