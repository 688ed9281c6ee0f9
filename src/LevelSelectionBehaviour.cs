/*
 * Shows the level grid. Start saves level 1 as unlocked on a first run and hides the locks of
 * unlocked levels. It also gives each of ten level buttons its index, so selectLevel can load the
 * gameplay scene for an unlocked level.
 */
using UnityEngine;

public class LevelSelectionBehaviour : MonoBehaviour {

	public GameObject[] levels,locks;
	public GameObject backButton,LoadCamera;
	// Use this for initialization
	void Start () 
	{
		PelderixAdSdk.MelrovikAds.getBanner("LevelSelection",PelderixAdSdk.MelrovikAds.BannerTopLeftPosition, true);
		PelderixAdSdk.MelrovikAds.getInterestitial("LevelSelection");

		DialogButton backBtn = backButton.gameObject.GetComponent (typeof(DialogButton)) as DialogButton;
		backBtn.TouchDown_Click_Event += backButtonFunction;

		// GetInt returns 0 for a missing key, so a first run saves level 1 as unlocked.
		if (PlayerPrefs.GetInt ("UnlockedLevel") == 0) {
			PlayerPrefs.SetInt ("UnlockedLevel", 1);		
				}
		checkForUnlock();
		
		for (int i = 0; i <= 9 ; i++) {

			DialogButton lvlPlay = levels [i].gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
			if(lvlPlay != null)
			{
				lvlPlay.TouchDown_Click_Event+=selectLevel;
				lvlPlay.Tagging = i;
			}

		}
	
	}
	
	void Update () {
	
	}

	void checkForUnlock()
	{
		StaticVariables.UnlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");

		// Level 1 has no lock entry, so locks[k-1] is the lock of level k+1. For example,
		// UnlockedLevel 3 hides locks[0] and locks[1], which are the locks of levels 2 and 3.
		for(int k=1;k<PlayerPrefs.GetInt("UnlockedLevel") ;k++)
				{
		
			print("PrefsLevelSelect"+PlayerPrefs.GetInt("UnlockedLevel"));
			locks[k-1].SetActive(false);
			}
	}
	void selectLevel(GameObject sender)
	{
		StaticVariables.CurrentLevel = sender.gameObject.GetComponent<DialogButton>().Tagging+1;
		// Locked levels do nothing, though CurrentLevel has already been set.
		if(StaticVariables.CurrentLevel <= PlayerPrefs.GetInt("UnlockedLevel"))
		{
		print ("LevelSelect" + (sender.gameObject.GetComponent<DialogButton> ().Tagging + 1));
		LoadCamera.SetActive (true);
		Application.LoadLevel (2);
		}
		
		}
	

	void backButtonFunction(GameObject sender)
	{
		PelderixAdSdk.MelrovikAds.destroyBanners();
		LoadCamera.SetActive(true);
		Application.LoadLevel(0);
	}
}
