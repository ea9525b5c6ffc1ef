// Stand-in for the phone's local notifications: no device; a scheduled notification is kept and printed.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotifications
{
	public static List<KeyValuePair<int, string>> scheduled = new List<KeyValuePair<int, string>>();

	public static void Schedule(int seconds, string text)
	{
		scheduled.Add(new KeyValuePair<int, string>(seconds, text));
		Debug.Log("Local notification in " + seconds + " s: " + text);
	}

	public static void CancelAll()
	{
		scheduled.Clear();
	}
}
