/// <summary>
/// Holds static strings, each equal to its own field name, and a menu state that starts at
/// Selection, its only value.
/// </summary>
public class GlobalVariables {
	public static string sTotalCoinsAvaliable = "sTotalCoinsAvaliable";
	public static string sTrainsUnlockedString = "sTrainsUnlockedString";
	public static string ConnectedFb = "ConnectedFb";

	public enum Menu { Selection }
	public static Menu mMenuState = Menu.Selection;
}
