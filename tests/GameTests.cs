/*
 * Drives the game scene through StartGame and Play, then checks the gamelogic object's fields, the
 * transforms of the player car and traffic, and the text Play returns. Each test starts from
 * cleared saved values, and StartGame skips the tutorial unless asked for it. Every Play call
 * continues from where the earlier ones left the scene, so the order of calls inside a test
 * matters. Some tests move cars by hand between calls to set up a crash, a jump or a car leaving
 * the road.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GameTests : Player
{
	[Fact]
	public void TheTutorialWalksThroughItsThreeTextsAndHoldingBothSidesEndsIt()
	{
		// tutorial: true leaves statSwitchCount at 0, which is what brings up the tutorial texts.
		var gl = StartGame(tutorial: true);
		Assert.Contains("txTutorialText: Tap on screen", Play("left 5"));
		Assert.Contains("txTutorialText: Avoid the crash", Play("right 50"));
		Assert.True(gl.faderAvoid1.renderer.material.GetColor("_Color").a > 0.9f);
		var shown = Play("500");
		Assert.Contains("txTutorialText: Tap both sides", shown);
		// While the last tutorial text waits, no score is shown and no traffic has been generated.
		Assert.DoesNotContain("txScore", shown);
		Assert.Empty(gl.cars);
		// Holding left and right together ends the tutorial: the score appears at 0 and the first
		// car is generated.
		shown = Play("left right 2");
		Assert.DoesNotContain("txTutorialText", shown);
		Assert.Contains("txScore: 0", shown);
		Assert.Single(gl.cars);
	}

	[Fact]
	public void SteeringPushesAndTiltsTheCarWithinTheRoadAfterTheIntro()
	{
		var gl = StartGame();
		var car = gl.player.transform;
		// The car begins below the screen and drives in, sitting at y 0 once the intro is over.
		Assert.True(car.position.y < -2);
		Play("160");
		Assert.Equal(0, car.position.y);
		Play("left 20");
		Assert.True(car.position.x < 1.3f);
		Assert.InRange(car.eulerAngles.z, 1, 90);
		Play("btnR 60");
		Assert.True(car.position.x > 1.5f);
		Assert.InRange(car.eulerAngles.z, 270, 359);
		Play("right 100");
		// However long right is held, the car stops at x 2.5 and goes no further.
		Assert.Equal(2.5f, car.position.x);
	}

	/// <summary>
	/// Both x values put the car on rubble, where damage over the same run must exceed five times
	/// what it gained in its starting lane.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(2.4f)]
	public void RubbleDamagesTheCarFasterThanALane(float rubble)
	{
		var gl = StartGame();
		Play("150");
		float before = gl.damage;
		Play("50");
		float lane = gl.damage - before;
		gl.player.transform.position = new Vector3(rubble, 0, 0);
		// Play("") is called between the move and the reading, so the measured run starts from the
		// new position.
		Play("");
		before = gl.damage;
		Play("50");
		Assert.True(gl.damage - before > 5 * lane);
		// The life bar shrinks and reddens as damage grows: at 40 damage its x scale is 0.6 and
		// its red is 0.4.
		Assert.Equal(1 - gl.damage / 100, gl.lifeBarScaler.transform.localScale.x, 0.01f);
		Assert.Equal(gl.damage / 100, gl.lifeBarRender.renderer.material.GetColor("_Color").r, 0.01f);
	}

	[Fact]
	public void TrafficComesEveryTwoToThreeSecondsDrivesDownAndLeaves()
	{
		var gl = StartGame();
		Play("");
		Assert.Single(gl.cars);
		// genTime holds when the next car comes; right after the first car is made, it lies 1.9 to
		// 3 seconds ahead.
		Assert.InRange(gl.genTime - Time.time, 1.9f, 3);
		var first = gl.cars[0];
		Play("150");
		Assert.Equal(2, gl.cars.Count);
		Assert.True(first.transform.position.y < 9);
		// A car turned to 30 degrees is brought back to about 20 by the next run.
		first.transform.eulerAngles = new Vector3(0, 0, 30);
		Play("20");
		Assert.InRange(first.transform.eulerAngles.z, 19, 21);
		// At y -11 the car is destroyed and dropped from gl.cars, and the destroyed object then
		// tests false.
		first.transform.position = new Vector3(0, -11, 0);
		Play("");
		Assert.False(first);
		Assert.Single(gl.cars);
	}

	[Fact]
	public void HittingACarGivesItsCrashBonusOnce()
	{
		var gl = StartGame();
		Play("150");
		var car = gl.cars[0];
		float before = gl.damage;
		car.transform.position = gl.player.transform.position;
		Assert.Contains("txMessage: Crash Bonus!", Play(""));
		Assert.True(gl.Shaking);
		Assert.Equal(1, gl.crash);
		Assert.Equal(1, gl.statCrashCount);
		// A crash adds just over 40 damage and raises scoreTarget to between 23 and 24.
		Assert.InRange(gl.damage - before, 40, 40.1f);
		Assert.InRange(gl.scoreTarget, 23, 24);
		// Moving the car away and back onto the player earns no second bonus: crash stays 1, and
		// damage rises by at most 2 more.
		car.transform.position = new Vector3(-1, 5, 0);
		Play("60");
		car.transform.position = gl.player.transform.position;
		Assert.DoesNotContain("Crash Bonus!", Play(""));
		Assert.Equal(1, gl.crash);
		Assert.InRange(gl.damage - before, 40, 42);
	}

	[Fact]
	public void ReleasingOneSideJumpsToTheCarBesideOnTheOtherSide()
	{
		var gl = StartGame();
		Play("150");
		var oldCar = gl.player;
		var beside = gl.cars[0];
		beside.transform.position = oldCar.transform.position + new Vector3(1, 0, 0);
		// Damage is set to 30 to show that the jump resets it to 0 on the new car.
		gl.damage = 30;
		// Holding both sides slows time to 0.2 and shows the on-top marker.
		Play("left right 2");
		Assert.Equal(0.2f, Time.timeScale, 0.001f);
		Assert.True(gl.carPlayerOnTop.renderer.enabled);
		// The line "right" keeps only right held, so left is released and the jump goes to the car
		// at +1 x.
		Play("right");
		Assert.Same(beside, gl.player);
		Assert.True(beside.GetComponent<CarBehaviour>().isPlayer);
		Assert.Equal("Enemy", oldCar.tag);
		Assert.Contains(oldCar, gl.cars);
		Assert.Equal(0, gl.damage);
		// statSwitchCount was 1 from StartGame, so the jump makes it 2.
		Assert.Equal(2, gl.statSwitchCount);
	}

	[Fact]
	public void ReleasingOneSideDoesNotJumpToTheCarOnThatSide()
	{
		var gl = StartGame();
		Play("150");
		var oldCar = gl.player;
		gl.cars[0].transform.position = oldCar.transform.position + new Vector3(-1, 0, 0);
		Play("left right 2");
		Play("right");
		Assert.Same(oldCar, gl.player);
		// With the car on the left and left still held, there is no jump and the count stays 1.
		Assert.Equal(1, gl.statSwitchCount);
		Play("left right 2");
		Play("left");
		Assert.NotSame(oldCar, gl.player);
		Assert.Contains(oldCar, gl.cars);
	}

	[Fact]
	public void TheScoreIsTheSecondsSurvivedCountedUpOnScreen()
	{
		var gl = StartGame();
		var shown = Play("260");
		// scoreTarget counts whole seconds survived, and the shown score has caught up to 5 by the
		// end of the run.
		Assert.Equal(5, gl.scoreTarget);
		Assert.Contains("txScore: 5\n", shown);
	}

	[Fact]
	public void AtFullDamageTheGameEndsSavesAndReportsTheScore()
	{
		var gl = StartGame();
		// At x 0 the long run pushes damage to full, which ends the game.
		gl.player.transform.position = new Vector3(0, 0, 0);
		var shown = Play("600");
		Assert.Contains("txGameOver: GAME OVER", shown);
		Assert.True(gl.btnRestart.activeSelf);
		// At game over every remaining car has an upward velocity.
		Assert.True(gl.cars.All(c => c.rigidbody2D.velocity.y > 0));
		// One game played, the switch count kept at 1, and the score saved as both high scores and
		// reported to the leaderboard.
		Assert.Equal(1, PlayerPrefs.GetInt("statGamesPlayed"));
		Assert.Equal(1, PlayerPrefs.GetInt("statSwitchCount"));
		Assert.Equal(gl.scoreTarget, PlayerPrefs.GetInt("highScore"));
		Assert.Equal(gl.scoreTarget, PlayerPrefs.GetInt("dailyHighScore"));
		Assert.Equal(gl.scoreTarget, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID"]);
		Assert.StartsWith("[ingame]", Play("btnRestart"));
		// btnRestart opens a fresh game whose gameIsOver is false.
		Assert.False(GameObject.Find("gamelogic").GetComponent<gamelogic>().gameIsOver);
		Assert.StartsWith("[menu]", Play("btnMenu"));
	}

	[Fact]
	public void ALowerScoreKeepsTheHighScoreAndIsNotReportedWhenNotSignedIn()
	{
		// Launch is done by hand rather than through StartGame so that Authenticate can be turned
		// off after launch sets it to 1.
		PlayerPrefs.SetInt("highScore", 1000);
		PlayerPrefs.SetInt("statSwitchCount", 1);
		Application.LoadLevel("launch");
		Play("bootstrap");
		PlayerPrefs.SetInt("Authenticate", 0);
		Play("btnStart");
		var gl = GameObject.Find("gamelogic").GetComponent<gamelogic>();
		gl.player.transform.position = new Vector3(0, 0, 0);
		Play("600");
		Assert.True(gl.gameIsOver);
		Assert.Equal(1000, PlayerPrefs.GetInt("highScore"));
		Assert.Equal(gl.scoreTarget, PlayerPrefs.GetInt("dailyHighScore"));
		// When not signed in, nothing is reported to the leaderboard.
		Assert.False(PlayGamesPlatform.Instance.Scores.ContainsKey("LEADERBOARD_ID"));
	}

	[Fact]
	public void EscapeOpensTheMenu()
	{
		StartGame();
		Assert.StartsWith("[menu]", Play("escape"));
	}
}
