/*
 * Checks the ad commands by the lines they print, then that one ads object lasts across the scene
 * change.
 */
using UnityEngine;
using Xunit;

public class AdsTests : Fresh
{
	[Fact]
	public void BannersAndInterstitialsShowAndOneAdsObjectLastsAcrossScenes ()
	{
		Open ("choosecar");
		// The banner and the interstitial calls, plus the rate and more-games links, are played in
		// one run and their printed output collected.
		string shown = Printed ("showB", "HideBannerAds", "showBT", "HideBT", "showBT", "showI", "RateUsLink", "MoreGamesLink");
		foreach (string line in new[] { "banner BOTTOM shown", "banner BOTTOM hidden", "banner TOP shown", "banner TOP hidden", "banner TOP destroyed", "interstitial shown", "open https://play.google.com/store/apps/details?id=", "open https://play.google.com/store/apps/developer?id=" })
		{
			Assert.Contains (line, shown);
		}
		// Showing these ads must not unlock the second truck.
		Assert.Equal (0, PlayerPrefs.GetInt ("UnlockTruck_2"));
		GoogleMobileAdsDemoScript ads = GoogleMobileAdsDemoScript.Instance;
		Play ("Lestgo");
		// After Lestgo changes scene, exactly one ads object may exist, and it must be the
		// instance kept from choosecar.
		Assert.Single (Object.FindObjectsOfType<GoogleMobileAdsDemoScript> ());
		Assert.Same (ads, Find<GoogleMobileAdsDemoScript> ("Add"));
		Assert.Contains ("interstitial shown", Printed ("showIV"));
	}
}
