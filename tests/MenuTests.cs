/*
 * Checks the launch scene and the driver menu: what launch writes into saved values, which inputs
 * open the menu, how each driver's lock follows a saved stat, and how the browse buttons move
 * through the drivers. OpenMenu loads launch and plays the line that opens the menu. The menu
 * property looks up MainMenu again each time, so it follows whichever scene is loaded.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Player
{
	static string OpenMenu()
	{
		Application.LoadLevel("launch");
		return Play("bootstrap");
	}

	static MainMenu menu { get { return GameObject.Find("menu").GetComponent<MainMenu>(); } }

	[Fact]
	public void LaunchSeedsMissingValuesKeepsSavedOnesAndResetsSignInAndDailyBest()
	{
		// Launch keeps a saved highScore and fills the unset crashBonus and speed with 20 and 30.
		// It sets dailyHighScore to 0 and Authenticate to 1 whatever they held.
		PlayerPrefs.SetInt("highScore", 7);
		PlayerPrefs.SetInt("dailyHighScore", 5);
		Application.LoadLevel("launch");
		Assert.Equal(7, PlayerPrefs.GetInt("highScore"));
		Assert.Equal(20, PlayerPrefs.GetInt("crashBonus"));
		Assert.Equal(30f, PlayerPrefs.GetFloat("speed"));
		Assert.Equal(0, PlayerPrefs.GetInt("dailyHighScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Authenticate"));
		// With no input the scene stays at launch.
		Assert.StartsWith("[launch]", Play("10"));
	}

	[Theory]
	[InlineData("bootstrap")]
	[InlineData("left")]
	[InlineData("right")]
	public void ATouchOrAHeldArrowOpensTheMenu(string input)
	{
		Application.LoadLevel("launch");
		Assert.StartsWith("[menu]", Play(input));
	}

	[Fact]
	public void MenuOpensAtTheSavedDriverWithTheHighScoreAndSavesItsStats()
	{
		PlayerPrefs.SetInt("driver", 2);
		PlayerPrefs.SetInt("statSwitchCount", 30);
		PlayerPrefs.SetInt("highScore", 42);
		var shown = OpenMenu();
		Assert.Contains("txLocalHighValue: 42", shown);
		Assert.Contains("txDriverNameValue: ALICE", shown);
		Assert.Contains("txDriverAbility: Ability:", shown);
		Assert.Contains("txSTART: START", shown);
		// The saved driver 2 opens at menu position 3.
		Assert.Equal(3, menu.driverMenuPos);
		Assert.Same(menu.driverArt[2], menu.playerArt.renderer.material.GetTexture("_MainTex"));
		// Opening the menu on this driver saves speed 23 in place of the 30 that launch seeded.
		Assert.Equal(23f, PlayerPrefs.GetFloat("speed"));
		Assert.Equal(2, PlayerPrefs.GetInt("driver"));
	}

	[Fact]
	public void AnUnknownDriverIdFallsBackToTheFirst()
	{
		// An id with no driver shows the first one and rewrites the saved id to 0.
		PlayerPrefs.SetInt("driver", 9);
		Assert.Contains("txDriverNameValue: MAX", OpenMenu());
		Assert.Equal(0, PlayerPrefs.GetInt("driver"));
	}

	[Fact]
	public void ALockedDriverShowsItsProgressAndItsStartDoesNotAnswer()
	{
		PlayerPrefs.SetInt("driver", 2);
		PlayerPrefs.SetInt("statSwitchCount", 12);
		var shown = OpenMenu();
		// A locked driver shows a masked name, its progress as current/needed, the locked art and
		// no START, and btnStart leaves the menu open.
		Assert.Contains("txDriverNameValue: ?????\n", shown);
		Assert.Contains("txDriverAbility: To Unlock:", shown);
		Assert.Contains("txDriverAbilityValue: Switch car 30 times (12/30)", shown);
		Assert.Contains("txLocked: LOCKED", shown);
		Assert.DoesNotContain("START", shown);
		Assert.Same(menu.driverLocked, menu.playerArt.renderer.material.GetTexture("_MainTex"));
		Assert.StartsWith("[menu]", Play("btnStart"));
	}

	/// <summary>
	/// Each pair of rows puts one stat just below, then at, its milestone: one game played for
	/// driver 1, 20 crashes for driver 3, 30 switches for driver 2.
	/// </summary>
	[Theory]
	[InlineData("statGamesPlayed", 0, 1, "?????")]
	[InlineData("statGamesPlayed", 1, 1, "RAVEN")]
	[InlineData("statCrashCount", 19, 3, "??????")]
	[InlineData("statCrashCount", 20, 3, "CONNOR")]
	[InlineData("statSwitchCount", 29, 2, "?????")]
	[InlineData("statSwitchCount", 30, 2, "ALICE")]
	public void ADriverUnlocksWhenItsMilestoneIsMet(string stat, int value, int driver, string name)
	{
		PlayerPrefs.SetInt(stat, value);
		PlayerPrefs.SetInt("driver", driver);
		Assert.Contains("txDriverNameValue: " + name + "\n", OpenMenu());
	}

	[Fact]
	public void BrowsingWrapsAtBothEnds()
	{
		OpenMenu();
		// Left from the first driver wraps to position 3; three steps right pass the first driver
		// again and end at position 2.
		Assert.Contains("Switch car 30 times (0/30)", Play("btnLeft"));
		Assert.Equal(3, menu.driverMenuPos);
		Assert.Contains("txDriverNameValue: MAX", Play("btnRight"));
		Play("btnRight");
		Assert.Contains("Crash 20 times (0/20)", Play("btnRight"));
		Assert.Equal(2, menu.driverMenuPos);
	}

	[Fact]
	public void StartOpensTheGame()
	{
		OpenMenu();
		Assert.StartsWith("[ingame]", Play("btnStart"));
	}

	[Fact]
	public void TheLeaderboardButtonShowsTheLeaderboard()
	{
		OpenMenu();
		// The leaderboard is written to standard output, so Console is redirected to catch it.
		var output = new StringWriter();
		Console.SetOut(output);
		Play("btnLeaderboards");
		Assert.StartsWith("Leaderboard:", output.ToString());
	}
}
