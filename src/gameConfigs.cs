using UnityEngine;

public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;
	public static string INGAME_page = "INGAME_page";
	public static string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";
	public static string LEVELFAIL_page = "LEVELFAIL_page";
	public static string NoAdsDone = "NoAdsDone";
	// This build is for phones, and the game has no subscribe popup.
	public static bool ForMobile = true;
	public static bool IsSubscribePopupOpened = false;

	void Awake () {
		mee = this;
	}

	/// <summary>
	/// Shows the page's interstitial through the CBMessages on this object, unless no-ads was bought.
	/// </summary>
	public void runActions (string page, int n) {
		if (PlayerPrefs.GetString (NoAdsDone) != "true") {
			GetComponent<CBMessages> ().showInterstitial ();
		}
	}

	public void jarToast (string text) {
		Debug.Log (text);
	}
}
