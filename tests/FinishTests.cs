/*
 * Checks what GameOver does when a level ends. It covers the money added, the stars and best score
 * kept per level, the safe, completed and rate screens shown in turn, and the single interstitial
 * that follows. Finish sets the seconds left on the playarea timer, then calls gameover directly.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// GameOver: the score, the result screens and what follows them.
public class FinishTests : Fresh
{
	static GameOver Over
	{
		get { return Find<GameOver> ("Camera"); }
	}

	/// <summary>
	/// The timer is set before gameover runs, because the score is read from the seconds left.
	/// </summary>
	static void Finish (int secondsLeft)
	{
		Find<playarea> ("Camera").TimeS = secondsLeft;
		Over.gameover ();
	}

	[Fact]
	public void PuttingTheFireOutScoresTheLevelAndShowsTheResultThenTheAd ()
	{
		PlayerPrefs.SetInt ("ParkingPlace", 1);
		PlayerPrefs.SetInt ("unlockLevel", 1);
		PlayerPrefs.SetInt ("ForRateUs", 3);
		PlayerPrefs.SetInt ("LevelTotalMoney", 10);
		Open ("playarea");
		// The fire is put out with 80 of the 100 seconds left. The level pays 46, taking the saved
		// total from 10 to 56, gives 3 stars to level 1 and unlocks level 2.
		Play ("wait 19.98", "CountFlames");
		Assert.False (Find<AudioSource> ("forSound/Fire").isPlaying);
		Assert.True (Find<Canvas> ("Camera/AreaIsSafeNow").enabled);
		Assert.Equal (56, PlayerPrefs.GetInt ("LevelTotalMoney"));
		Assert.Equal (3, PlayerPrefs.GetInt ("StarScore1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevel"));
		// Two seconds later the safe screen gives way to LevelCompleted. Two more bring the result
		// texts, showing the 20 seconds used, and exactly one interstitial, which is not shown
		// again later.
		Play ("wait 2");
		Assert.Equal (80, Find<playarea> ("Camera").TimeS);
		Assert.False (Find<Canvas> ("Camera/AreaIsSafeNow").enabled);
		Assert.True (Find<Canvas> ("Camera/LevelCompleted").enabled);
		string shown = Printed ("wait 2");
		Assert.Equal ("46", Find<Text> ("Money").text);
		Assert.Equal ("56", Find<Text> ("TotalMoney").text);
		Assert.Equal ("00:20", Find<Text> ("Time").text);
		Assert.Single (Regex.Matches (shown, "interstitial shown"));
		// The rate prompt stays hidden here, since unlockLevel 2 has not reached ForRateUs 3.
		Assert.False (Find<Canvas> ("Camera/RateUs").enabled);
		Assert.Equal (3, PlayerPrefs.GetInt ("ForRateUs"));
		Assert.DoesNotContain ("interstitial shown", Printed ("wait 5"));
	}

	[Fact]
	public void StarsFollowTheHalvesOfStarscoreAndTheBestIsKept ()
	{
		PlayerPrefs.SetInt ("ParkingPlace", 4);
		Open ("playarea");
		// With level 4, 24 seconds left earns 1 star, 25 earns 2 and 50 earns 3. A later 1-star
		// run leaves the saved best at 3.
		foreach ((int left, int stars, int best) in new[] { (24, 1, 1), (25, 2, 2), (50, 3, 3), (24, 1, 3) })
		{
			Finish (left);
			Assert.Equal (stars, PlayerPrefs.GetInt ("Stars"));
			Assert.Equal (best, PlayerPrefs.GetInt ("StarScore4"));
		}
	}

	[Fact]
	public void MoneyIsEarnedOnlyWhileTimeIsLeft ()
	{
		Open ("playarea");
		// One second left adds nothing to the money, and two seconds bring the total to 229.
		Finish (1);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelTotalMoney"));
		Finish (2);
		Assert.Equal (229, PlayerPrefs.GetInt ("LevelTotalMoney"));
	}

	[Fact]
	public void TheRatePromptComesAtForRateUsAndMovesThreeLevelsOn ()
	{
		// With unlockLevel at 3 and ForRateUs at 3, the rate prompt replaces LevelCompleted and
		// ForRateUs moves on to 6.
		PlayerPrefs.SetInt ("ForRateUs", 3);
		PlayerPrefs.SetInt ("unlockLevel", 3);
		Open ("playarea");
		Finish (50);
		Play ("wait 3");
		Assert.True (Find<Canvas> ("Camera/RateUs").enabled);
		Assert.False (Find<Canvas> ("Camera/LevelCompleted").enabled);
		Assert.Equal (6, PlayerPrefs.GetInt ("ForRateUs"));

		// Once RateClick is 1, the prompt no longer shows and ForRateUs stays where it is.
		PlayerPrefs.SetInt ("RateClick", 1);
		Open ("playarea");
		Finish (50);
		Play ("wait 3");
		Assert.False (Find<Canvas> ("Camera/RateUs").enabled);
		Assert.Equal (6, PlayerPrefs.GetInt ("ForRateUs"));
	}
}
