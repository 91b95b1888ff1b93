// Stand-in for the Flurry analytics plug-in (not the service): no analytics here, so the end of the
// session is reported as a screen line.
using UnityEngine;

public class FlurryAgent {
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void onEndSession() {
		Host.Report("analytics session ended");
	}
}
