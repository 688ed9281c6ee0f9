/*
 * Main menu that sets up the ad SDK once per run, clears the GotoMainMenu flag, hooks the play,
 * rate and more-apps buttons, and requests an interstitial. Configuring the SDK gives it a
 * NetworkHandler built on this object. The handler reports back through NetworkCallSuccess or
 * NetworkCallFailure, and both start the SDK, with the fetched data or with null.
 */
using PelderixAdSdk;
using UnityEngine;

public class MainMenuSelectionBehaviour : PELDERIXNetworkHandlerDelegate {

		public GameObject PlayBtn,RateApp,MoreApps,LoadCamera;

		public MainMenuSelectionBehaviour()
		{
		}

		void Start () 
		{
			initializeSDK();
			// Reset to 0 on reaching the menu; the gameplay restart and main-menu buttons set it
			// to 1.
			PlayerPrefs.SetInt("GotoMainMenu",0);

			DialogButton Play = PlayBtn.gameObject.GetComponent (typeof(DialogButton)) as DialogButton;
			Play.TouchDown_Click_Event += PlayFunction;

			DialogButton Rate = RateApp.gameObject.GetComponent (typeof(DialogButton)) as DialogButton;
			Rate.TouchDown_Click_Event += RateFunction;

			DialogButton More = MoreApps.gameObject.GetComponent (typeof(DialogButton)) as DialogButton;
			More.TouchDown_Click_Event += MoreAppsFunction;
						
			callAds();

		}
				
		void Update () {
			
		}

		void PlayFunction(GameObject sender)
		{

			PelderixAdSdk.MelrovikAds.destroyBanners();
			LoadCamera.SetActive(true);
			Application.LoadLevel("LevelSelection");
			
		}
		
		void RateFunction(GameObject sender)
		{

			// Both links come from the AdNetworkID_Android settings.
			Application.OpenURL(AdNetworkID_Android.RateApp_URL);
			
		}
		
		void MoreAppsFunction(GameObject sender)
		{

			Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
			
		}

		public override void NetworkCallFailure(string errorMsg)
		{
						PelderixAdSdk.MelrovikAds.init(null);
				}
				public override void NetworkCallSuccess(string data)
				{
						PelderixAdSdk.MelrovikAds.init(data);
				}

				void OnApplicationQuit()
				{
						PelderixAdSdk.MelrovikAds.onApplicationQuit();
				}

				void onApplicationPause(bool isPaused)
				{
				}
				void onApplicationResume(bool isPaused)
				{
				}

				void initializeSDK()
				{
						// The SDK's initialized flag stops a return to the menu from configuring
						// it again.
						if(!PelderixAdSdk.MelrovikAds.melrovikAdsSdk_initialized)
						{

								// Keeps the screen from dimming for the rest of the run.
								Screen.sleepTimeout = SleepTimeout.NeverSleep;
								PelderixAdSdk.NetworkHandler networkHandler = new PelderixAdSdk.NetworkHandler(this);
								PelderixAdSdk.MelrovikAds.setConfig(false,"com.example.threed.fire.truck.emergency.driver" , "911 Fire Truck Emergency 3D" , "3" , networkHandler);
			
				}
			}
	void callAds()
	{
				PelderixAdSdk.MelrovikAds.getInterestitial("MainMenu");
		}
}
