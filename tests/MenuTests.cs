/*
 * Checks the truck choice screen and the level choice screen. The truck tests cover paging between
 * the two trucks, the lock alert and its video unlock, and leaving the screen. The level tests
 * cover first-run prefs, locks and stars, choosing a level, paging the panels, and the loading bar
 * that leads into playarea.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The truck and level screens.
public class MenuTests : Fresh
{
	[Fact]
	public void NextAndPreviousSwitchTrucksAndAlertOnTheLockedOne ()
	{
		Open ("choosecar");
		// Next picks the second truck, which is locked at first, so its lock alert shows and the
		// click sounds.
		Play ("next");
		Assert.Equal (1, PlayerPrefs.GetInt ("UserTruck"));
		Assert.NotNull (GameObject.Find ("Truck2"));
		Assert.Null (GameObject.Find ("Truck1"));
		Assert.True (Find<Canvas> ("LockAlert").enabled);
		Assert.True (Find<AudioSource> ("forSound/Click").isPlaying);
		Play ("Previous");
		Assert.Equal (0, PlayerPrefs.GetInt ("UserTruck"));
		Assert.NotNull (GameObject.Find ("Truck1"));
		Assert.False (Find<Canvas> ("LockAlert").enabled);
	}

	[Fact]
	public void AnUnlockedTruckShowsNoAlertAndMutedButtonsMakeNoClick ()
	{
		// With truck 2 unlocked and sound1 at 1, Previous from truck 0 wraps to truck 1, with no
		// alert and no click.
		PlayerPrefs.SetInt ("UnlockTruck_2", 1);
		PlayerPrefs.SetInt ("sound1", 1);
		Open ("choosecar");
		Play ("Previous");
		Assert.Equal (1, PlayerPrefs.GetInt ("UserTruck"));
		Assert.False (Find<Canvas> ("LockAlert").enabled);
		Assert.False (Find<AudioSource> ("forSound/Click").isPlaying);
	}

	[Fact]
	public void TheVideoAdUnlocksTruckTwoAndTheLockButtonRestsTwoSeconds ()
	{
		Open ("choosecar");
		// The video ad unlocks truck 2 and hides the alert. The lock button stays off for 2
		// seconds: still off at 1.9, on again at 2.0.
		Play ("next", "LockClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockTruck_2"));
		Assert.False (Find<Canvas> ("LockAlert").enabled);
		Assert.False (Find<Button> ("LockAlert/LockImg").interactable);
		Play ("wait 1.9");
		Assert.False (Find<Button> ("LockAlert/LockImg").interactable);
		Play ("wait 0.1");
		Assert.True (Find<Button> ("LockAlert/LockImg").interactable);
	}

	[Fact]
	public void LestgoWaitsForTruckTwoToBeUnlockedAndBackSceneGoesToSplash ()
	{
		Open ("choosecar");
		// Lestgo on the locked truck keeps the choose-car camera in place, while on truck 1 it
		// opens the level menu.
		Play ("next", "Lestgo");
		Assert.NotNull (GameObject.Find ("Main Camera"));
		Play ("Previous", "Lestgo");
		Assert.NotNull (GameObject.Find ("LevelMenu"));
		Open ("choosecar");
		// BackScene prints the Splash scene load and removes the choose-car camera.
		Assert.Contains ("scene Splash", Printed ("BackScene"));
		Assert.Null (GameObject.Find ("Main Camera"));
	}

	[Fact]
	public void TheFirstRunUnlocksLevelOneAndLaterRunsShowLocksAndStars ()
	{
		// The first visit writes ForRateUs 3 and unlockLevel 1. Level 1 opens with the 0-star
		// texture, and level 2 is locked.
		Open ("chooselevel");
		Assert.Equal (3, PlayerPrefs.GetInt ("ForRateUs"));
		Assert.Equal (1, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.False (Find<RawImage> ("Panel1/Level1/Lock").enabled);
		Assert.True (Find<RawImage> ("Panel1/Level2/Lock").enabled);
		Assert.Equal ("0 stars", Find<RawImage> ("Panel1/Level1/Stars").texture.name);
		// With unlockLevel 12, level 12 on the second panel is open and 13 locked. Level 11 shows
		// its saved 2 stars, and the locked level 13 has no star texture.
		PlayerPrefs.SetInt ("unlockLevel", 12);
		PlayerPrefs.SetInt ("StarScore11", 2);
		Open ("chooselevel");
		Assert.Equal (12, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.False (Find<RawImage> ("Panel2/Level12/Lock").enabled);
		Assert.True (Find<RawImage> ("Panel2/Level13/Lock").enabled);
		Assert.Equal ("2 stars", Find<RawImage> ("Panel2/Level11/Stars").texture.name);
		Assert.Null (Find<RawImage> ("Panel2/Level13/Stars").texture);
	}

	[Fact]
	public void ALevelIsChosenOnlyWhenUnlockedAndItsButtonIsTheOnlyOneOff ()
	{
		Open ("chooselevel");
		chooselevel menu = Find<chooselevel> ("LevelMenu");
		// For each of the 20 levels, pressing a level one past unlockLevel leaves ParkingPlace at
		// the last choice.
		for (int n = 1; n <= 20; n++)
		{
			if (n > 1)
			{
				PlayerPrefs.SetInt ("unlockLevel", n - 1);
				Play ("Level" + n);
				Assert.Equal (n - 1, PlayerPrefs.GetInt ("ParkingPlace"));
			}
			PlayerPrefs.SetInt ("unlockLevel", n);
			Play ("Level" + n);
			Assert.Equal (n, PlayerPrefs.GetInt ("ParkingPlace"));
			// Once level n is chosen, its button is the only one of the 20 that is not
			// interactable.
			Assert.Equal (Enumerable.Range (1, 20).Select (i => i != n), menu.lvl_bt.Select (b => b.interactable));
		}
	}

	[Fact]
	public void ThePanelsPageLeftAndRightAndTheArrowsRestOneSecond ()
	{
		Open ("chooselevel");
		// Each arrow press plays one animation on each panel. next1 twice and previous1 twice give
		// this order of eight.
		string[] played = { "1 Panel1Left", "2 Panel2Left", "1 Panel1Right", "2 Panel2Right", "2 Panel2Left", "1 Panel1Left", "2 Panel2Right", "1 Panel1Right" };
		Assert.Equal (played.Select (a => "animation Panel" + a), Printed ("next1", "next1", "previous1", "previous1").Split ('\n').Where (l => l.StartsWith ("animation")));
		// Both arrows rest after a press and come back after one second.
		Assert.False (Find<Button> ("Left").interactable);
		Assert.False (Find<Button> ("Right").interactable);
		Play ("wait 1");
		Assert.True (Find<Button> ("Left").interactable);
		Assert.True (Find<Button> ("Right").interactable);
	}

	[Fact]
	public void LetsgoOpensLoadingAndGotochoosecarGoesBack ()
	{
		Open ("chooselevel");
		// letsgo opens the loading screen, and gotochoosecar brings back the truck screen's
		// camera.
		Play ("letsgo");
		Assert.NotNull (GameObject.Find ("LoadingCanvas"));
		Open ("chooselevel");
		Play ("gotochoosecar");
		Assert.NotNull (GameObject.Find ("Main Camera"));
	}

	[Fact]
	public void TheLoadingBarRisesOnePercentATenthOfASecondThenOpensPlayarea ()
	{
		Open ("loading");
		// After 5 seconds the bar reads 50% at fill 0.5 and playarea is not yet loaded. By 10
		// seconds the truck exists.
		Play ("wait 5");
		Assert.Equal ("50%", Find<Text> ("LoadingCanvas/Percent").text);
		Assert.Equal (0.5f, Find<Image> ("LoadingCanvas/Bar").fillAmount, 3);
		Assert.Null (GameObject.Find ("Truck"));
		Play ("wait 5");
		Assert.NotNull (GameObject.Find ("Truck"));
	}
}
