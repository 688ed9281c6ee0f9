// Stand-in for the studio's ad SDK, whose ad server can't be had here. The config fetch fails
// through the delegate, and banners, interstitials and quit are said on the console.
using UnityEngine;

namespace PelderixAdSdk {

	public abstract class PELDERIXNetworkHandlerDelegate : MonoBehaviour {
		public abstract void NetworkCallSuccess (string data);
		public abstract void NetworkCallFailure (string errorMsg);
	}

	public class NetworkHandler {
		PELDERIXNetworkHandlerDelegate handlerDelegate;

		public NetworkHandler (PELDERIXNetworkHandlerDelegate handlerDelegate) {
			this.handlerDelegate = handlerDelegate;
		}

		internal void FetchConfig (string packageName) {
			Debug.Log("NetworkHandler: asking the ad server for the config of " + packageName);
			handlerDelegate.NetworkCallFailure("no ad server can be reached");
		}
	}

	public static class AdNetworkID_Android {
		public static string RateApp_URL, MORE_APPS_URL;
	}

	public static class MelrovikAds {
		public const int BannerTopLeftPosition = 0;
		public static bool melrovikAdsSdk_initialized;

		public static void setConfig (bool testMode, string packageName, string appName, string version, NetworkHandler networkHandler) {
			AdNetworkID_Android.RateApp_URL = "market://details?id=" + packageName;
			AdNetworkID_Android.MORE_APPS_URL = "market://search?q=pub:" + packageName.Split('.')[1];
			networkHandler.FetchConfig(packageName);
		}

		public static void init (string configData) {
			melrovikAdsSdk_initialized = true;
			Debug.Log("MelrovikAds: initialised " + (configData == null ? "without a config" : "with " + configData));
		}

		public static void getBanner (string place, int position, bool show) {
			Debug.Log("MelrovikAds: banner asked for at " + place);
		}

		public static void getInterestitial (string place) {
			Debug.Log("MelrovikAds: interstitial asked for at " + place);
		}

		public static void destroyBanners () {
			Debug.Log("MelrovikAds: banners removed");
		}

		public static void onApplicationQuit () {
			Debug.Log("MelrovikAds: application quit");
		}
	}
}
