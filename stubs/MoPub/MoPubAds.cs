// Stand-in for the MoPub ads plug-in (an ad service, not rebuilt): it keeps which ads are
// loaded and shown, and records each call, for the host to read. No ad is fetched or shown.
using System.Collections.Generic;

public enum MoPubAdPosition
{
	BOTTOM_CENTER
}

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public static string _interstitialOnExit = "interstitial-exit";
	public static string _interstitialOnSelectionId = "interstitial-selection";

	/// <summary>Each call, as "method id".</summary>
	public static readonly List<string> calls = new List<string> ();
	public static readonly HashSet<string> loaded = new HashSet<string> ();
	public static readonly List<string> shown = new List<string> ();
	public static bool bannerShown;

	public static void initBanner (string adUnitId, MoPubAdPosition position) { calls.Add ("initBanner " + adUnitId); }

	public static void loadAd (string adUnitId)
	{
		calls.Add ("loadAd " + adUnitId);
		loaded.Add (adUnitId);
	}

	/// <summary>Shows a loaded interstitial and uses it up; one not loaded is not shown.</summary>
	public static void showAd (string adUnitId)
	{
		calls.Add ("showAd " + adUnitId);
		if (loaded.Remove (adUnitId))
			shown.Add (adUnitId);
	}

	public static void showBanner ()
	{
		calls.Add ("showBanner");
		bannerShown = true;
	}

	public static void hideBanner ()
	{
		calls.Add ("hideBanner");
		bannerShown = false;
	}
}
