/// <summary>
/// The progress that the menus and the play screen share while the game runs.
/// </summary>
public class StaticVariables {

	public static int CurrentLevel, UnlockedLevel, CurrentMap, UnlockedMap;
}
