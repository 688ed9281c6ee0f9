/*
 * Shows the map choices and the saved coin total. Start saves map 1 as unlocked if nothing is
 * stored, then checkMap reveals the unlocked maps. A chosen map is stored in StaticVariables and
 * PlayerPrefs before level selection loads.
 */
using UnityEngine;

public class MapSelectionBehaviour : MonoBehaviour {

	public GameObject[] levels, locks; 
	public GameObject Back,LoadCamera;
	public TextMesh Coin;
	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.GetInt ("UnlockedMap") == 0) {
			PlayerPrefs.SetInt ("UnlockedMap", 1);		
						}

		Coin.text = PlayerPrefs.GetInt ("TotalCoin").ToString ();
		checkMap();

		// Expects four map buttons. Tagging is zero-based, so MapFunction adds 1.
		for (int i = 0; i <= 3; i++) {

			DialogButton btnLevel = levels[i].gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
			if(btnLevel != null)
			{
				btnLevel.TouchDown_Click_Event+=MapFunction;
				btnLevel.Tagging = i;
			}

		}

		DialogButton backBtn = Back.gameObject.GetComponent (typeof(DialogButton)) as DialogButton;
		backBtn.TouchDown_Click_Event += BackFunction;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void checkMap()
	{
		int mapCnt = PlayerPrefs.GetInt ("UnlockedMap");
		print("unlockmap: "+mapCnt);
		StaticVariables.UnlockedMap = mapCnt;

		// Map 1 has no lock entry, so locks[k] is the lock of map k+2. With mapCnt 2, locks[0] is
		// hidden and the first two map buttons are activated.
		for(int k=0;k<(mapCnt-1) ;k++)
			{
			locks[k].SetActive(false);
			}

		for(int l=0;l<mapCnt ;l++)
		{
			levels[l].SetActive(true);
		}
	}

	void MapFunction(GameObject sender)
	{
		StaticVariables.CurrentMap = sender.gameObject.GetComponent<DialogButton>().Tagging+1;
		// Also saved to PlayerPrefs so the choice outlasts an app restart, while StaticVariables
		// serves the current run.
		PlayerPrefs.SetInt("CurrentMap",sender.gameObject.GetComponent<DialogButton>().Tagging+1);
		print("Map Tag "+StaticVariables.CurrentMap);
		PelderixAdSdk.MelrovikAds.destroyBanners();
		LoadCamera.SetActive(true);
		Application.LoadLevel ("LevelSelection");

	}

	void BackFunction(GameObject sender)
	{
		PelderixAdSdk.MelrovikAds.destroyBanners();
		LoadCamera.SetActive(true);
		Application.LoadLevel("MainMenu");
	}
}
