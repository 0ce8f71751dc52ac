// Stand-in for the AdMob sample script (GoogleMobileAdsDemoScript), written for this project: no ad
// network is reached; showing an interstitial prints a line.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial ()
	{
		Console.WriteLine ("ad: AdMob interstitial");
	}
}
