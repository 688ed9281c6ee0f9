/*
 * Runs one level's HUD. Start picks a countdown length from StaticVariables.CurrentLevel and hooks
 * each dialog button to a handler. Update then counts the timer down and watches the static
 * gameComplete flag. Running out of time shows the game-over popup, hides the driving controls and
 * freezes time. Completion raises the saved unlocked level and shows the complete popup after a
 * delay. Pause and Resume share stopTime and joyStickVisible, so Resume brings back whichever
 * control set Pause hid.
 */
using UnityEngine;

public class GamePlayBehaviour : MonoBehaviour {

	public GameObject RestartGOButton, RestartGPButton, RestartGCButton, ContinueGCButton, PauseButton, CameraButton, innerCamera, outerCamera, ResumeGPButton, MainmenuGOButton, MainmenuGPButton, MainmenuGCButton, Gamepuaseoption, LoadCamera, GameCompletePopUp, GameOverPopup, brakepedal, racepedal, gearbox, Steering, EasyTouch, joystick;

	/// <summary>
	/// Tracks which camera is active: 2 means the outer one, so the first camera press switches to
	/// the inner camera.
	/// </summary>
	private int cam = 2;
	private bool incamera = true;
	/// <summary>
	/// Seconds left. Start replaces it for levels 1 to 10, so any other level keeps this 10.
	/// </summary>
	private float myTimer = 10;

	/// <summary>
	/// Set by Pause when the joystick was showing, so Resume re-enables the joystick rather than
	/// the pedals, gearbox and steering.
	/// </summary>
	public bool joyStickVisible;

	public GameObject TimerObject,TimerBG;

	/// <summary>
	/// True while paused or after completion. Update then returns at once, which freezes both the
	/// countdown and the completion check.
	/// </summary>
	public bool stopTime;

	/// <summary>
	/// Static so other scripts can signal completion without a reference. It stays set until the
	/// complete popup shows, or the next level starts, so every script that reads it in Update sees
	/// it, whatever their order.
	/// </summary>
	public static bool gameComplete = false;

	// Use this for initialization
	void Start () 
	{
		// Time.timeScale is global and outlives scene loads, and pause and game over set it to 0,
		// so it is reset here.
		Time.timeScale = 1;
		// The static flag keeps its value across scene loads, so a stale true from an earlier run
		// is cleared.
		gameComplete = false;

		if(StaticVariables.CurrentLevel == 1)
		{
			myTimer = 90;
		}
		else if(StaticVariables.CurrentLevel == 2)
		{
			myTimer = 90;
		}
		else if(StaticVariables.CurrentLevel == 3)
		{
			myTimer = 90;
		}
		else if(StaticVariables.CurrentLevel == 4)
		{
			myTimer = 80;
		}
		else if(StaticVariables.CurrentLevel == 5)
		{
			myTimer = 100;
		}
		else if(StaticVariables.CurrentLevel == 6)
		{
			myTimer = 80;
		}
		else if(StaticVariables.CurrentLevel == 7)
		{
			myTimer = 80;
		}
		else if(StaticVariables.CurrentLevel == 8)
		{
			myTimer = 80;
		}
		else if(StaticVariables.CurrentLevel == 9)
		{
			myTimer = 80;
		}
		else if(StaticVariables.CurrentLevel == 10)
		{
			myTimer = 70;
		}

		PelderixAdSdk.MelrovikAds.destroyBanners ();
		DialogButton PauseButtonClick = PauseButton.gameObject.GetComponent (typeof(DialogButton)) as DialogButton;
		PauseButtonClick.TouchDown_Click_Event += PauseButtonFunction;

		DialogButton CameraButtonClick = CameraButton.gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
		CameraButtonClick.TouchDown_Click_Event += CameraButtonFunction;


		DialogButton ResumeButtonClick = ResumeGPButton.gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
		ResumeButtonClick.TouchDown_Click_Event += ResumeButtonFunction;


		// The three restart buttons share one handler, as do the three main-menu buttons, so the
		// pause, game-over and complete popups act alike.
		DialogButton RestartGameSelectionButtonClick = RestartGPButton.gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
		RestartGameSelectionButtonClick.TouchDown_Click_Event += RestartButtonFunction;

		DialogButton RestartGameOverButtonClick = RestartGOButton.gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
		RestartGameOverButtonClick.TouchDown_Click_Event += RestartButtonFunction;

		DialogButton RestartClick = RestartGCButton.gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
		RestartClick.TouchDown_Click_Event += RestartButtonFunction;
		 
		DialogButton ContinueClick = ContinueGCButton.gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
		ContinueClick.TouchDown_Click_Event += ContinueButtonFunction;


		DialogButton MainmenuGamePlaySelectionButtonClick = MainmenuGPButton.gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
		MainmenuGamePlaySelectionButtonClick.TouchDown_Click_Event += MainmenuButtonFunction;
		
		DialogButton MainmenuGameOverButtonClick = MainmenuGOButton.gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
		MainmenuGameOverButtonClick.TouchDown_Click_Event += MainmenuButtonFunction;
		
		DialogButton MainmenuClick = MainmenuGCButton.gameObject.GetComponent(typeof(DialogButton)) as DialogButton;
		MainmenuClick.TouchDown_Click_Event += MainmenuButtonFunction;

	
	}

	void Update () {

		if (stopTime)
						return;
		if (myTimer > 0) 
		{
			// Example: myTimer 75.4 gives minutes 1 and seconds 15, shown as "1:15". The format
			// pads seconds to two digits, so 65.0 shows "1:05".
			myTimer -= Time.deltaTime;
			int minutes = Mathf.FloorToInt(myTimer / 60F);
			int seconds = Mathf.FloorToInt(myTimer - minutes * 60);
			string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
			TimerObject.GetComponent<TextMesh>().text = niceTime;

			if(myTimer <= 0)
			{
				GameOverPopup.SetActive(true);
				TimerBG.SetActive(false);
				EasyTouch.SetActive(false);
				joystick.SetActive(false);
				brakepedal.SetActive(false);
				racepedal.SetActive(false);
				gearbox.SetActive(false);
				PauseButton.SetActive(false);
				CameraButton.SetActive(false);
				Steering.SetActive(false);
				Time.timeScale = 0;
				GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
				print ("Seconds" + seconds);
			}
		}
		// A pending popup means the completion is handled already, also after a resume, so the
		// unlock and the delayed popup happen once.
		if(gameComplete == true && !IsInvoking ("GameCompletFunction"))
		{	

			stopTime = true;

			// Only beating the highest unlocked level raises it. With UnlockedLevel 3, finishing
			// level 3 saves 4, while replaying level 2 leaves it at 3.
			if(StaticVariables.CurrentLevel >= PlayerPrefs.GetInt ("UnlockedLevel"))
				{	

				PlayerPrefs.SetInt ("UnlockedLevel", (PlayerPrefs.GetInt ("UnlockedLevel") + 1));
				print ("Prefs" + PlayerPrefs.GetInt ("UnlockedLevel"));
				}
			// Invoke waits in scaled time, and timeScale stays 1 here, so the popup shows after
			// 1.2 game seconds unless a pause freezes time first.
			Invoke ("GameCompletFunction",1.2f);
		}
	}

	void PauseButtonFunction(GameObject sender)
	{
		print ("PauseButtonFunction");
		PelderixAdSdk.MelrovikAds.getInterestitial ("Pause");
		 
		Time.timeScale = 0;
		// The joystick's active state tells which control scheme is in use, and only that set is
		// hidden. joyStickVisible records the choice for Resume.
		if(joystick.activeSelf)
		{
			EasyTouch.SetActive(false);
			joystick.SetActive(false);
			joyStickVisible = true;
		}
		else
		{
			brakepedal.SetActive(false);
			racepedal.SetActive(false);
			gearbox.SetActive(false);
			CameraButton.SetActive(false);
			Steering.SetActive(false);
		}

		stopTime = true;
		Gamepuaseoption.SetActive(true);
		PauseButton.SetActive(false);

	}

	void GameCompletFunction()
	{
		gameComplete = false;
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
		PauseButton.SetActive(false);
		GameCompletePopUp.SetActive(true);
		EasyTouch.SetActive(false);
		joystick.SetActive(false);
	}

	void CameraButtonFunction(GameObject sender)
	{
		print ("CameraButtonFunction");

		// Toggles between the two camera objects so that one is active. Any value of cam other
		// than 1 or 2 leaves both untouched.
		switch (cam) 
		{
			case 1:
				innerCamera.SetActive(false);
				outerCamera.SetActive(true);
				cam=2;
				break;
			case 2:
				innerCamera.SetActive(true);
				outerCamera.SetActive(false);
				cam=1;
				break;
		default:
			break;
			}

	}

	void RestartButtonFunction(GameObject sender)
	{
		print ("RestartButtonFunction");
		PlayerPrefs.SetInt("GotoMainMenu",1);
		EasyTouch.SetActive(false);
		joystick.SetActive(false);
		LoadCamera.SetActive(true);
		// Reloads the scene by its current build index, so Start runs again and resets the timer
		// and the static flag.
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1;
	}

	void ResumeButtonFunction(GameObject sender)
	{
		print ("ResumeButtonFunction");

		// Mirrors Pause: it restores only the control set that Pause hid, then clears the flag so
		// the next pause decides afresh.
		if(joyStickVisible)
		{
			EasyTouch.SetActive(true);
			joystick.SetActive(true);
			joyStickVisible = false;
		}
		else
		{
			brakepedal.SetActive(true);
			racepedal.SetActive(true);
			gearbox.SetActive(true);
			CameraButton.SetActive(true);
			Steering.SetActive(true);
		}

		stopTime = false;

		PauseButton.SetActive(true);
		Gamepuaseoption.SetActive(false);
		Time.timeScale = 1;
		 
	}

	void ContinueButtonFunction(GameObject sender)
	{
		print ("ContinueButtonFunction");
		Application.LoadLevel("LevelSelection");
	}

	void MainmenuButtonFunction(GameObject sender)
	{
		print ("MainmenuButtonFunction");
		PlayerPrefs.SetInt("GotoMainMenu",1);
		// Pause and game over leave timeScale at 0, and the menu's Start does not set it, so it is
		// put back to 1 before leaving.
		Time.timeScale = 1;
		LoadCamera.SetActive(true);
		Application.LoadLevel("MainMenu");
		
	}
}
