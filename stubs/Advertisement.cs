// Stand-in for Unity's video ads (UnityEngine.Advertisements), an ad service that can't be had
// here: no video is fetched, and Show says on the console that one was shown.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string appId, bool testMode) {
			initialized = true;
			Debug.Log("Advertisement: initialised for " + appId);
		}

		public static bool isReady (string zoneId) {
			return initialized;
		}

		public static void Show () {
			Debug.Log("Advertisement: video ad shown");
		}
	}
}
