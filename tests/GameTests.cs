// The game scene's jobs (G1 to G14 of JOBS.md) and the rules they rest on.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact starts with Start or Game and drives play with Do's text commands. The strings that Do
/// and Until return hold the printed lines, such as sound, ad and score logs, that the asserts
/// search.
/// </summary>
public class GameTests : Play
{
	[Fact]
	public void G1_SplashLoadsTheMenuAfterThreeSeconds()
	{
		Start();
		// The waits put the two checks about 0.1 s before and 0.1 s after the three-second mark.
		Do("wait 2.9");
		Assert.Equal(0, Scene);
		Do("wait 0.2");
		Assert.Equal(1, Scene);
	}

	[Fact]
	public void G2_PlayLoadsTheGameAfterAFifthOfASecond()
	{
		Start();
		// At 0.15 s after Play the menu is still up, and by 0.25 s the game has loaded, so the 0.2
		// s delay falls between them. LoadScene only takes effect at the start of the following
		// frame.
		Do(toMenu, toGame, "wait 0.15");
		Assert.Equal(1, Scene);
		Do("wait 0.1");
		Assert.Equal(2, Scene);
	}

	[Fact]
	public void G3_RoundStartCountsRoundsSpawnsRowsAndSavesTheBest()
	{
		Start();
		// This is set before the menu loads, so the game's Coins label reads 7 from PlayerPrefs.
		PlayerPrefs.SetInt("coinsScore", 7);
		string output = Do(toMenu, toGame, "wait 1.3");
		Assert.Equal(new[] { "1", "1", "7" }, new[] { Label("Round"), Label("Best"), Label("Coins") });
		Assert.Equal("x1", BallManager.scrStatic_ballManager.txtMesh_ballsNumber.text);
		// The first round's start must not play the level-up sound; only the next round's start
		// does, as checked below.
		Assert.DoesNotContain("sound LevelUpSfx", output);
		Assert.NotEmpty(Bricks);
		foreach (Brick brick in Bricks)
		{
			// A brick whose name starts with Double holds 2 health and the rest hold 1, and its
			// label and colour follow that value.
			Assert.Equal(brick.name.StartsWith("Double") ? 2 : 1, brick.i_health);
			Assert.Equal("" + brick.i_health, brick.tm_health.text);
			Assert.Equal(GameStuff.scrStatic_gameStuff.ReturnColor_BasedOnBrickValue(brick.i_health), brick.transform.Find("img").GetComponent<SpriteRenderer>().color);
			Assert.InRange(brick.transform.position.y, 2.65f, 2.75f);
		}
		output = Do(shootUp) + Until(() => RoundReady);
		Assert.Equal(new[] { "2", "2" }, new[] { Label("Round"), Label("Best") });
		Assert.Equal(2, PlayerPrefs.GetInt("bestRoundScore"));
		Assert.Contains("sound LevelUpSfx", output);
		// Round two must also have placed an extra-ball pickup among the active objects.
		Assert.NotNull(GameObject.FindWithTag("powerUp_extraBall"));
	}

	[Fact]
	public void G4_DragShootsOppositeThePullAndRejectsTapsAndFlatAims()
	{
		Game();
		AimVisual aim = Find<AimVisual>();
		// Three drags are refused: a tap that does not move, a flat pull straight left, and an
		// upward pull, which would shoot down.
		foreach (string rejected in new[] { "drag 300 500 300 500", "drag 300 500 100 500", "drag 300 300 300 500" })
		{
			Do(rejected);
			Assert.True(RoundReady && aim.b_canEnableVisual);
		}
		// Pulling from (300, 500) to (200, 400) is (-100, -100), so the ball leaves the opposite
		// way at 45 degrees, with equal positive x and y speed.
		Do("drag 300 500 200 400");
		Assert.False(RoundReady || aim.b_canEnableVisual || aim.go_visual.activeSelf);
		Assert.Equal(-45, aim.go_visual.transform.rotation.eulerAngles.z, 1);
		Vector2 velocity = BallManager.scrStatic_ballManager.rbList_ballsInPlay[0].velocity;
		Assert.True(velocity.x > 0 && System.Math.Abs(velocity.x - velocity.y) < 0.01f);
	}

	[Fact]
	public void G5_VolleyReleasesTheExtraBallsOneByOne()
	{
		Game();
		PickUpExtraBall();
		BallManager balls = BallManager.scrStatic_ballManager;
		Assert.Equal("x2", balls.txtMesh_ballsNumber.text);
		Do(shootUp);
		// Only the first ball leaves at once, and the counter stays shown until the second follows
		// within 0.25 s.
		Assert.Single(balls.rbList_ballsInPlay);
		Assert.True(balls.go_ballsNumberParent.activeSelf);
		Do("wait 0.25");
		Assert.Equal(2, balls.rbList_ballsInPlay.Count);
		Assert.False(balls.go_ballsNumberParent.activeSelf);
	}

	[Fact]
	public void G6_HitsLowerABrickAndKillItAtZero()
	{
		Game();
		Brick weak = Bricks.First(b => b.i_health == 1);
		string output = ShootAt(weak.transform.position) + Until(() => weak == null, 5);
		Assert.DoesNotContain(weak, Bricks);
		Assert.NotEmpty(Named("Particle(Clone)"));
		Assert.Contains("sound BallHitSfx", output);
		Assert.Empty(Named("New Game Object"));
		Until(() => RoundReady);
		Brick strong = Bricks.First(b => b.i_brickRow == 1);
		int health = strong.i_health;
		ShootAt(strong.transform.position);
		// A stronger brick loses exactly one health per hit, and its text and colour change to the
		// new value.
		Until(() => strong.i_health < health, 5);
		Assert.Equal("" + (health - 1), strong.tm_health.text);
		Assert.Equal(GameStuff.scrStatic_gameStuff.ReturnColor_BasedOnBrickValue(health - 1), strong.transform.Find("img").GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void G7_PickupsGrowTheVolleyAndCoinsAreCounted()
	{
		Game();
		string output = PickUpExtraBall();
		Assert.Contains("sound BallPickSfx", output);
		Assert.Equal(1, BallManager.scrStatic_ballManager.i_extraBallCount);
		TextMesh text = Named("FloatingText(Clone)").Single().GetComponent<TextMesh>();
		float y = text.transform.position.y;
		Do("wait 1");
		Assert.Equal("+1", text.text);
		// Over one second the +1 text rises and fades, and it is destroyed within five more.
		Assert.True(text.transform.position.y > y && text.color.a < 1);
		Until(() => text == null, 5);
		ShootAt(GameObject.FindWithTag("coin").transform.position);
		Until(() => Label("Coins") == "1", 5);
		Assert.Equal(1, PlayerPrefs.GetInt("coinsScore"));
	}

	[Fact]
	public void G8_TheFirstBallToLandFixesTheNextLaunchPoint()
	{
		Game();
		PickUpExtraBall();
		BallManager balls = BallManager.scrStatic_ballManager;
		Do("drag 300 500 250 400");
		Until(() => !balls.b_areWeWaitingForFirstBallToLand);
		Vector3 landed = balls.v3_ballLandPosition;
		// The first landing, at y -3.158 to three decimals, becomes the point where the counter
		// and the aim sit for the next shot.
		Assert.Equal(-3.158f, landed.y, 3);
		Until(() => RoundReady);
		Assert.Equal("4", Label("Round"));
		Assert.Single(World.Objects, o => o.GetComponent<BallMovement>() != null);
		Assert.Equal(landed, balls.go_ballsNumberParent.transform.position);
		Assert.Equal(landed, Find<AimVisual>().transform.position);
	}

	[Fact]
	public void G8_ThePullDownDoublesInAFlightAndEndsOnLanding()
	{
		Game();
		// A pull to (103.4, 463.2) is (-196.6, -36.8), about 10.6 degrees above flat, and the ball
		// is expected to still be in flight at 10.1 s with its extra pull doubled.
		Do("drag 300 500 103.4 463.2", "wait 10.1");
		BallMovement ball = Find<BallMovement>();
		Assert.Equal(2 * ball.f_extraY, ball.f_currentExtraY);
		Until(() => RoundReady);
		// Landing clears the current pull to 0 and sets f_extraY back to -0.001.
		Assert.Equal((0f, -0.001f), (ball.f_currentExtraY, ball.f_extraY));
	}

	[Fact]
	public void G9_FastForwardSpeedsTheBallsOnceAfterTwoSeconds()
	{
		Game();
		// The button is still hidden at 1.9 s, and by 2.1 s it can be clicked.
		Do("drag 300 500 250 300", "wait 1.9");
		Assert.False(Shown("FastForwardButton"));
		Do("wait 0.2");
		Rigidbody2D ball = BallManager.scrStatic_ballManager.rbList_ballsInPlay[0];
		float speed = ball.velocity.magnitude;
		Do("click FastForwardManager.Button_FastForward");
		// One click doubles the ball's speed, to two decimals, and hides the button; the flag
		// clears again when the round ends.
		Assert.Equal(speed * 2, ball.velocity.magnitude, 2);
		Assert.False(Shown("FastForwardButton"));
		Until(() => RoundReady);
		Assert.False(Find<FastForwardManager>().b_fastForwarded);
	}

	[Fact]
	public void G10_ABrickAtRowEightEndsTheGame()
	{
		Game();
		string output = "";
		while (!Shown("EndPanel")) output += Do(shootUp) + Until(() => RoundReady || Shown("EndPanel"));
		Assert.True(RoundManager.scrStatic_roundManager.scrList_endBricks.All(b => b.transform.position.y < -2.7f));
		string round = Label("Round"), best = "" + PlayerPrefs.GetInt("bestRoundScore");
		Assert.Equal(new[] { round, best }, new[] { Label("EndRound"), Label("EndBest") });
		Assert.Contains("Chartboost: interstitial", output);
		// The end screen shows the saved best, and that same best is posted to the leaderboard
		// along with an interstitial.
		Assert.Contains("score " + best + " reported to LEADERBOARD_TOP_SCORES_ID", output);
	}

	[Fact]
	public void G11_EndScreenReplaysOrGoesToTheMenu()
	{
		Start(debug: true);
		Do(loseQuickly);
		Assert.True(Shown("EndPanel"));
		Do("click MyEndManager.Button_Replay", "wait 0.3");
		Assert.Equal(2, Scene);
		Assert.False(Shown("EndPanel"));
		Do(loseQuickly.Skip(2).ToArray());
		Do("click MyEndManager.Button_MainMenu", "wait 0.3");
		Assert.Equal(1, Scene);
	}

	[Fact]
	public void G12_PauseFreezesTheGameAndResumes()
	{
		Game();
		Do(shootUp);
		Transform ball = BallManager.scrStatic_ballManager.rbList_ballsInPlay[0].transform;
		string output = Do("click MyPauseManager.Button_SetPauseUIState");
		Assert.True(Shown("PausePanel") && !Shown("HUD") && !Shown("PauseButton"));
		Assert.Contains("Chartboost: interstitial", output);
		Vector3 frozen = ball.position;
		Do("wait 1");
		// While paused, the ball does not move in a second of waiting. After resuming,
		// Time.timeScale is back at 1, and World.Step scales deltaTime by it.
		Assert.Equal(frozen, ball.position);
		Do("click MyPauseManager.Button_SetPauseUIState", "wait 0.1");
		Assert.True(!Shown("PausePanel") && Shown("HUD") && Time.timeScale == 1);
		Assert.NotEqual(frozen, ball.position);
		Do("click MyPauseManager.Button_SetPauseUIState", "click MyPauseManager.Button_Restart", "wait 0.3");
		Assert.Equal("1", Label("Round"));
		Do("click MyPauseManager.Button_SetPauseUIState", "click MyPauseManager.Button_MainMenu", "wait 0.3");
		Assert.Equal(1, Scene);
	}

	[Fact]
	public void G13_DebugSwitchesReloadSpawnLogAndMark()
	{
		string output = Game(debug: true);
		Assert.Contains("Loaded best round score = 1", output);
		Transform bricks = BrickManager.scrStatic_brickManager.tr_bricksParent;
		int count = bricks.childCount;
		Assert.Contains("sound LevelUpSfx", Do("key Q"));
		Assert.True(bricks.childCount > count);
		Do(shootUp);
		Assert.Equal(2, Named("DragMarker(Clone)").Length);
		Do("key R");
		// The check bricks == null holds after the reload because Object's == operator treats a
		// destroyed object as null.
		Assert.True(bricks == null && Named("DragMarker").Length == 0);

		Game();
		bricks = BrickManager.scrStatic_brickManager.tr_bricksParent;
		count = bricks.childCount;
		Do("key Q", "key R", shootUp);
		// Without debug, the Q and R keys do nothing and a shot leaves no drag markers.
		Assert.True(bricks != null && bricks.childCount == count && Named("DragMarker").Length == 0);
	}

	[Fact]
	public void G13_ARowHoldsOneToSevenBricks()
	{
		Game(debug: true);
		BrickManager manager = BrickManager.scrStatic_brickManager;
		foreach (float chance in new[] { 0f, 1f })
		{
			// With every extra-brick chance at 0, a row gets one brick, and with every chance at 1
			// it gets all seven.
			manager.f_spawn2BricksChance = manager.f_spawn3BricksChance = manager.f_spawn4BricksChance = chance;
			manager.f_spawn5BricksChance = manager.f_spawn6BricksChance = manager.f_spawn7BricksChance = chance;
			int count = manager.tr_bricksParent.childCount;
			Do("key Q");
			Assert.Equal(count + (chance == 0 ? 1 : 7), manager.tr_bricksParent.childCount);
		}
	}

	[Fact]
	public void G14_BestAndCoinsSurviveARestart()
	{
		// Deleting player.prefs makes the first run start with no saved values.
		File.Delete("player.prefs");
		Main(toMenu, "click MainMenuManager.Button_Shop", "click ShopManager.WatchVideo", toGame, "wait 1.3", shootUp, "wait 5");
		string output = Main(toMenu, "show", toGame, "wait 0.3", "show");
		// The first run earned 20 coins from the video and a best of 2 from one round, and the
		// second run must show both before and after the game scene loads.
		Assert.Contains("Coins: 20\n", output.Split("scene 2")[0]);
		Assert.Contains("Best: 2\n  Coins: 20\n", output.Split("scene 2")[1]);
	}

	static string Main(params string[] lines)
	{
		// The lines are fed as console input to a run of Host.Main with --seed 1, and its captured
		// output is returned.
		System.Console.SetIn(new StringReader(string.Join("\n", lines)));
		return Capture(() => Host.Main(new[] { "--seed", "1" }));
	}
}
