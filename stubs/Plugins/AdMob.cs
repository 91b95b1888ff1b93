// Stand-in for the AdMob ad plug-in (not the service): no ad network here, so an interstitial is
// reported as a screen line.
using UnityEngine;

public class AdMob {
	public static void showInterstitial() {
		Host.Report("ad interstitial");
	}
}
