public class GameConfigs2015 {
	public delegate void TesterEvent (bool isTester);
	public static event TesterEvent TesterEventIm;

	// What the player asked to see while signed out, shown once sign-in succeeds.
	public static bool ShowAchievementsOnSignIn = false;
	public static bool ShowLeaderBoardsOnSignIn = false;
	public static bool ShowSavedGamesOnSignIn = false;
}
