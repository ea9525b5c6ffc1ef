// Stand-in for the Chartboost ads SDK: no ad network; an interstitial is printed and counted.
using UnityEngine;

public static class Chartboost
{
	public static int interstitialsShown;

	public static void showInterstitial()
	{
		interstitialsShown++;
		Debug.Log("Chartboost: interstitial shown");
	}
}
