/*
 * Plays level one through command scripts and judges each mission stage by what show prints. The
 * tests cover the water bar in the pick zone, the fire stage that moves the truck and swaps the
 * controls, and spraying the fire out. They also cover the zone toasts, the drop, and the rule
 * that stages count only in order.
 */
using Xunit;

public class MissionTests {

	[Fact]
	public void WaterStageFillsTheBarThenShowsTheFireZone () {
		// After 25 stay frames the yellow bar's x scale reads 0.5. 26 more end the stage: Bar is
		// hidden, the yellow scale is back at 0, and PickPoint2 shows in place of PickPoint1.
		string output = Start.Run(Start.Level1 + "trigger PickPoint1 stay 25; show YellowBar; trigger PickPoint1 stay 26; show Bar; show YellowBar; show PickPoint1; show PickPoint2");
		Assert.Matches("(?s)YellowBar: shown, under Bar, position \\(0, 0, 0\\), scale \\(0.5, 1, 1\\).*Bar: hidden.*scale \\(0, 1, 1\\).*PickPoint1: hidden.*PickPoint2: shown", output);
	}

	[Fact]
	public void FireStagePutsTheTruckOnItsSpotAndSwapsTheControls () {
		string output = Start.Run(Start.Level1 + Start.FireStage + "show Truck; show RacePedal; show BrakePedal; show GearBox; show Steering; show Camera; show PickPoint2; show InnerCamera; show OuterCamera; show FireCamera; show Joystick; show FireBtn");
		Assert.Contains("Truck: shown, position (40, 0, 60)", output);
		foreach (string name in "RacePedal BrakePedal GearBox Steering Camera PickPoint2 InnerCamera OuterCamera".Split(' '))
			Assert.Contains(name + ": hidden", output);
		foreach (string name in "FireCamera Joystick FireBtn".Split(' '))
			Assert.Contains(name + ": shown", output);
	}

	[Fact]
	public void LeavingAZoneEmptiesAPartlyFilledBar () {
		// Ten stay frames fill the bar only partly. Leaving must hide it and put the yellow scale
		// back to 0.
		string output = Start.Run(Start.Level1 + "trigger PickPoint1 stay 10; trigger PickPoint1 exit; show Bar; show YellowBar");
		Assert.Matches("(?s)Bar: hidden.*YellowBar: .*scale \\(0, 1, 1\\)", output);
	}

	[Fact]
	public void FireButtonPutsASprayUnderTheCannon () {
		string output = Start.Run(Start.Level1 + Start.FireStage + "touch FireBtn began; show WaterSpray(Clone); show FireBtn; show CollisionAudio");
		Assert.Matches("(?s)WaterSpray\\(Clone\\): shown, under Object001, position \\(40, 3, 62\\).*FireBtn: hidden.*CollisionAudio: shown", output);
	}

	[Fact]
	public void PuttingTheFireOutCompletesTheLevelAndUnlocksTheNext () {
		// Four hits leave Cube shown. The fifth removes Cube and the spray and hides the collision
		// audio. The popup is still hidden one second later and shows after 0.2 s more, following
		// the video ad. Continue then unlocks level 2 but not level 3.
		string output = Start.Run(Start.Level1 + Start.FireStage + "touch FireBtn began; hit Cube; hit Cube; hit Cube; hit Cube; show Cube; hit Cube; show Cube; show WaterSpray(Clone); show CollisionAudio; wait 1; show GameCompletePopUp; wait 0.2; show GameCompletePopUp; tap ContinueGC; show Lock2; show Lock3");
		Assert.Matches("(?s)Cube: shown.*No object named Cube.*No object named WaterSpray.*CollisionAudio: hidden.*GameCompletePopUp: hidden.*video ad shown.*GameCompletePopUp: shown.*Lock2: hidden.*Lock3: shown", output);
	}

	[Fact]
	public void ZonesShowTheirToastsAndTheDropCompletesTheLevel () {
		string output = Start.Run(Start.Level1 + "trigger PickPoint1 enter; show Timer; show PickToast; show MidPoint; wait 1; show UnloadToast; trigger MidPoint enter; show MidToast; show DropPoint; trigger DropPoint enter; show DropToast; wait 1; show GameCompletePopUp; tap ContinueGC; show Lock2");
		Assert.Matches("(?s)Timer: shown.*PickToast: shown.*MidPoint: shown.*UnloadToast: shown.*MidToast: shown.*DropPoint: shown.*DropToast: shown.*video ad shown.*GameCompletePopUp: shown.*Lock2: hidden", output);
	}

	[Fact]
	public void StayingInAZoneFillsItsBarAndSwitchesToTheFireCameraOnce () {
		string output = Start.Run(Start.Level1 + "trigger MidPoint stay 51; show ZoneBar; trigger MidPoint stay; show ZoneBar; show FireCamera; show OuterCamera; tap Camera; trigger MidPoint stay; show InnerCamera");
		Assert.Matches("(?s)ZoneBar: shown.*ZoneBar: hidden.*FireCamera: shown.*OuterCamera: hidden.*InnerCamera: shown", output);
	}

	[Fact]
	public void FireStageDoesNotCountBeforeTheWaterStage () {
		// Staying 51 frames at the second pick point before the water stage must leave the truck
		// at the origin and the fire button hidden.
		string output = Start.Run(Start.Level1 + "trigger PickPoint2 stay 51; show Truck; show FireBtn; show PickPoint1");
		Assert.Matches("(?s)Truck: shown, position \\(0, 0, 0\\).*FireBtn: hidden.*PickPoint1: hidden", output);
	}

	[Fact]
	public void ReplayingALowerLevelUnlocksNothing () {
		// Level 1 is completed once, then replayed and completed again. Lock3 must still be shown
		// afterwards.
		string output = Start.Run(Start.Level1 + Start.Mission + "tap ContinueGC; tap Level1; " + Start.FireStage + Start.PutOut + "tap ContinueGC; show Lock2; show Lock3");
		Assert.Matches("(?s)Lock2: hidden.*Lock3: shown", output);
	}

	[Fact]
	public void ADropBeforeAnyPickDoesNothing () {
		string output = Start.Run(Start.Level1 + "trigger DropPoint enter; wait 1; show DropToast; show GameCompletePopUp");
		Assert.Matches("(?s)DropToast: hidden.*GameCompletePopUp: hidden", output);
		Assert.DoesNotContain("video ad shown", output);
	}
}
