using UnityEngine;
using Facebook.Unity;

public class FBMainMenu : MonoBehaviour {
	public static FBMainMenu Instance;
	public static bool IsFBPopupOpened = false;
	public static bool IsShareOnLoggedIn = false;
	public static bool OpenPopupOnLoggedIn = false;
	public static bool ShouldShowScores = false;

	public delegate void LoggedIn (bool isLoggedIn);
	public static event LoggedIn LoggedInEvent;

	void Awake () {
		Instance = this;
	}
	void OnEnable () {
		FBLoginButton.LoginEvent += Login;
	}
	void OnDisable () {
		FBLoginButton.LoginEvent -= Login;
	}

	/// <summary>
	/// Logs in when logged out and out when logged in, then tells the buttons. A share queued
	/// while logged out is done after the log-in.
	/// </summary>
	void Login () {
		if (FB.IsLoggedIn) {
			FB.LogOut ();
		} else {
			FB.LogIn ();
		}
		if (LoggedInEvent != null)
			LoggedInEvent (FB.IsLoggedIn);
		if (FB.IsLoggedIn && IsShareOnLoggedIn) {
			IsShareOnLoggedIn = false;
			ShareLevelComplete ();
		}
	}

	public void ShareNew () {
		FB.ShareLink ("I scored " + GameManager.score + " points!");
	}
	public void ShareLevelComplete () {
		ShareNew ();
	}
	public void InviteShare () {
		FB.AppRequest ("Come and shoot some bottles with me!");
	}
}
