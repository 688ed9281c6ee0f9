/*
 * Checks level one's play screen through command scripts. The tests cover the countdown, game
 * over, pause and resume, the camera swap, restart, the positions of the points, the siren lights
 * and a completion reached while paused.
 */
using Xunit;

public class PlayTests {

	[Fact]
	public void CountdownShowsTheTimeLeft () {
		// wait 60 runs 3000 frames of 0.02 s, and the timer text must go from "1:29" to "0:29".
		Assert.Matches("(?s)\"1:29\".*\"0:29\"", Start.Run(Start.Level1 + "show Timer; wait 60; show Timer"));
	}

	[Fact]
	public void GameOverShowsItsPopupHidesTheControlsAndShowsAnAd () {
		string output = Start.Run(Start.Level1 + "wait 90; show GameOverPopup; show TimerBG; show RacePedal; show Pause; show Camera; show Light1; wait 1; show Light1");
		Assert.Matches("(?s)video ad shown.*GameOverPopup: shown.*TimerBG: hidden.*RacePedal: hidden.*Pause: hidden.*Camera: hidden", output);
		// The backreference requires Light1 to print the same state before and after one more
		// second.
		Assert.Matches("(?s)(Light1: \\w+).*\\1", output);
	}

	[Fact]
	public void PauseStopsTheCountdownAndResumeBringsBackTheControls () {
		// Two seconds while paused must leave "1:29". Two seconds after resuming must give "1:27".
		string output = Start.Run(Start.Level1 + "tap Pause; show PausePopup; show RacePedal; wait 2; show Timer; tap ResumeGP; wait 2; show Timer; show RacePedal; show PausePopup");
		Assert.Matches("(?s)interstitial asked for at Pause.*PausePopup: shown.*RacePedal: hidden.*\"1:29\".*\"1:27\".*RacePedal: shown.*PausePopup: hidden", output);
	}

	[Fact]
	public void CameraSwapsTheInnerAndOuterCameras () {
		string output = Start.Run(Start.Level1 + "tap Camera; show InnerCamera; show OuterCamera; tap Camera; show InnerCamera; show OuterCamera");
		Assert.Matches("(?s)InnerCamera: shown.*OuterCamera: hidden.*InnerCamera: hidden.*OuterCamera: shown", output);
	}

	[Fact]
	public void RestartReloadsThePlayLevelWithTimeRunningAndMainMenuLeavesIt () {
		string output = Start.Run(Start.Level1 + Start.FireStage + "touch FireBtn began; hit Cube; hit Cube; hit Cube; hit Cube; tap Pause; hit Cube; tap RestartGP; wait 1.2; show Timer; show GameCompletePopUp; tap Pause; tap MainmenuGP");
		Assert.Matches("(?s)Loaded level 2: GamePlay.*Loaded level 2: GamePlay.*\"1:28\".*GameCompletePopUp: hidden.*Loaded level 0: MainMenu", output);
	}

	[Fact]
	public void LevelOnePutsItsPoints () {
		string output = Start.Run(Start.Level1 + "show PickPoint1; show MidPoint; show DropPoint");
		// Vector3 prints at most three decimals, so the pick, mid and drop points must read
		// exactly these positions.
		Assert.Matches("(?s)position \\(82.4, 1, 11.5\\).*position \\(59.5, 1, 27.6\\).*position \\(50.9, 1, 27\\)", output);
	}

	[Fact]
	public void SirenLightsTakeTurns () {
		string output = Start.Run(Start.Level1 + "show Light1; wait 0.3; show Light1; show Light2; wait 0.3; show Light1");
		Assert.Matches("(?s)Light1: shown.*Light1: hidden.*Light2: shown.*Light1: shown", output);
	}

	[Fact]
	public void PausingInTheFireStageBringsBackTheJoystickNotThePedals () {
		string output = Start.Run(Start.Level1 + Start.FireStage + "tap Pause; show Joystick; tap ResumeGP; show Joystick; show RacePedal");
		Assert.Matches("(?s)Joystick: hidden.*Joystick: shown.*RacePedal: hidden", output);
	}

	[Fact]
	public void ACompletionFlaggedWhilePausedWaitsForResume () {
		// The fifth hit lands while the game is paused. The popup must stay hidden through two
		// seconds of pause and show only after resume and 1.2 s more.
		string output = Start.Run(Start.Level1 + Start.FireStage + "touch FireBtn began; hit Cube; hit Cube; hit Cube; hit Cube; tap Pause; hit Cube; wait 2; show GameCompletePopUp; tap ResumeGP; wait 1.2; show GameCompletePopUp");
		Assert.Matches("(?s)GameCompletePopUp: hidden.*ResumeButtonFunction.*Prefs2.*GameCompletePopUp: shown", output);
	}
}
