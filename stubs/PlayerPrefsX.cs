// Stand-in for the PlayerPrefsX array-prefs script: arrays kept in PlayerPrefs strings.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] intArray) { PlayerPrefs.SetString(key, string.Join(",", intArray)); }

	/// <summary>An empty array for a missing key.</summary>
	public static int[] GetIntArray(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		return stored == "" ? new int[0] : stored.Split(',').Select(int.Parse).ToArray();
	}

	public static void SetStringArray(string key, string[] stringArray) { PlayerPrefs.SetString(key, string.Join("\n", stringArray)); }
}
