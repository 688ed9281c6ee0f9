/*
 * Drives the menu levels by passing a command script to Start.Run and matching the returned text
 * against what the program and stubs print. The tests cover the ad setup and store links of the
 * main menu, the locks and loading of level selection, and the first map and coin text of map
 * selection.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests {

	[Fact]
	public void MainMenuInitialisesTheAdsOnceOpensAddressesLoadsLevelSelectionAndLoopsTheMusic () {
		string output = Start.Run("tap RateApp; tap MoreApps; wait 3; tap Play; tap Back; quit");
		// With (?s), .* also crosses lines, so the config fetch must come before the
		// initialisation. Assert.Single then requires exactly one initialisation, even after Back
		// returns to the main menu.
		Assert.Matches("(?s)NetworkHandler.*MelrovikAds: initialised without a config", output);
		Assert.Single(Regex.Matches(output, "MelrovikAds: initialised"));
		Assert.Contains("Opened market://details?id=com.example.threed.fire.truck.emergency.driver", output);
		Assert.Contains("Opened market://search?q=", output);
		Assert.Contains("Music plays MenuLoop, looping", output);
		Assert.Contains("Loaded level 1: LevelSelection", output);
	}

	[Fact]
	public void LevelSelectionOpensOnlyUnlockedLevelsAndGoesBack () {
		string output = Start.Run("tap Play; show Lock2; show Lock11; tap Level2; tap Back; tap Play; tap Level1");
		Assert.Contains("Lock2: shown", output);
		Assert.Contains("Lock11: shown", output);
		Assert.Matches("(?s)Lock11.*Loaded level 0: MainMenu.*LevelSelect1\nLoaded level 2: GamePlay", output);
		Assert.Single(Regex.Matches(output, "GamePlay"));
	}

	[Fact]
	public void MapSelectionShowsTheFirstMapAndCoinsThenLoadsLevelSelectionOrGoesBack () {
		string output = Start.Run("show Map1; show Map2; show Coin; tap Map1", "MapSelection");
		Assert.Matches("(?s)Map1: shown.*Map2: hidden.*Coin: shown, text \"0\".*Map Tag 1.*Loaded level 1: LevelSelection", output);
		Assert.Contains("Loaded level 0: MainMenu", Start.Run("tap Back", "MapSelection"));
	}
}
