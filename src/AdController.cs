/*
 * Static wrappers that show or hide a StartApp banner, or show an interstitial ad and then quit.
 */
using UnityEngine;

/// <summary>
/// The game's ads, through StartApp.
/// </summary>
public class AdController {

	public static void showBanner() {
		StartApp.StartAppWrapper.addBanner();
	}

	public static void hideBanner() {
		StartApp.StartAppWrapper.removeBanner();
	}

	public static void showInterstitialAndExit() {
		StartApp.StartAppWrapper.showAd();
		// Runs as soon as showAd returns; nothing here waits for the ad to close.
		Application.Quit();
	}
}
