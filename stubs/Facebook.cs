// Stand-in for the Facebook Unity SDK: no network; logging in and out sets the state, and a share or invite prints what it would post.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }
		public static List<string> posts = new List<string>();

		public static void LogIn()
		{
			IsLoggedIn = true;
			Debug.Log("Facebook: logged in");
		}

		public static void LogOut()
		{
			IsLoggedIn = false;
			Debug.Log("Facebook: logged out");
		}

		public static void ShareLink(string text)
		{
			posts.Add(text);
			Debug.Log("Facebook share: " + text);
		}

		public static void AppRequest(string message)
		{
			posts.Add(message);
			Debug.Log("Facebook invite: " + message);
		}

		internal static void Reset()
		{
			IsLoggedIn = false;
			posts.Clear();
		}
	}
}
