/*
 * Forwards a public call to show a Chartboost interstitial advertisement.
 */
using UnityEngine;

public class CBMessages : MonoBehaviour
{
	private void Start()
	{
		
	}
	public void showInterstitial() {
		Chartboost.showInterstitial();
	}
}
