/*
 * Each test sets up a ride with the Play helpers, sometimes sets the score, the position or
 * PlayerPrefs directly, and then checks the score, the energy in HealthBarScript, the end screens
 * and ads, and level movement in GameController. Quest and endless rides are tested side by side
 * because they differ in the high score, the end screen and level completion. The level rules also
 * call GotoNextLevel, GotoLevel and CheckForLevelSuccess directly, with a table of unlocked
 * counts.
 */
using UnityEngine;
using Xunit;

/// <summary>Hurdles and obstacles, energy and the cart, the end of a ride, and the level rules.</summary>
public class ScoreTests
{
	[Fact]
	public void ClearedHurdleScoresAndInEndlessSetsTheHighScore()
	{
		// Clearing the first hurdle is worth 5, and in endless mode that also becomes the stored
		// high score.
		Play.Ride(quest: false).JumpFirstHurdle();
		Assert.Equal(5, StaticVariables.mScore);
		Assert.Contains("text ScoreText: 5", Play.Lines);
		Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
		Assert.Contains("text HighScoreText: 5", Play.Lines);
	}

	[Fact]
	public void QuestRideLeavesTheHighScoreAlone()
	{
		Play.Ride(level: 1).JumpFirstHurdle();
		Assert.Equal(5, StaticVariables.mScore);
		Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
	}

	[Theory]
	[InlineData(12, 7)]
	[InlineData(3, 3)]
	public void FenceHitCrashesAndCostsFiveOnceNeverBelowZeroAndTheHurdleGoesBack(int score, int left)
	{
		Game game = Play.Ride(quest: false);
		StaticVariables.mScore = score;
		Play.Player.position = new Vector3(0, 0, 17);
		// Walking for 0.6 s from z = 17 runs into the first hurdle's fence.
		game.Do("hold Joystick 0 30", "wait 0.6");
		Assert.Contains("sound crash", Play.Lines);
		Assert.Equal(left, StaticVariables.mScore);
		Assert.Contains("text ScoreText: " + left, Play.Lines);
		Transform hurdle = Play.Get<Transform>("Hurdle1");
		// The hurdle is tipped over by hand. It stays down for 2.2 s and is set upright by 3.1 s,
		// and the score is not charged again.
		hurdle.eulerAngles = new Vector3(90, 0, 0);
		game.Do("wait 2.2");
		Assert.Equal(left, StaticVariables.mScore);
		Assert.Equal(90, hurdle.eulerAngles.x);
		game.Do("wait 0.9");
		Assert.Equal(Vector3.zero, hurdle.eulerAngles);
	}

	[Fact]
	public void JumpBegunAgainstTheFenceScoresNothing()
	{
		Game game = Play.Ride(quest: false);
		StaticVariables.mScore = 10;
		Play.Player.position = new Vector3(0, 0, 18);
		game.Do("hold Joystick 0 30", "wait 0.5", "key space", "wait 1.5");
		Assert.Contains("clip Player: horse_jump", Play.Lines);
		// The jump plays, but it begins against the fence, so only the five-point crash cost
		// applies and no clearing bonus is added.
		Assert.Equal(5, StaticVariables.mScore);
	}

	[Fact]
	public void ObstaclePlaysTheCrash()
	{
		Game game = Play.Ride();
		Play.Player.position = new Vector3(0, 0, 161);
		game.Do("hold Joystick 0 30", "wait 0.5");
		Assert.DoesNotContain("sound crash", Play.Lines);
		game.Do("wait 0.5");
		// Walking from z = 161 reaches the obstacle between 0.5 s and 1 s.
		Assert.Contains("sound crash", Play.Lines);
	}

	/// <summary>Walks into the cart from 4 units in front of it.</summary>
	static void WalkToTheCart(Game game)
	{
		// The start point is also one unit lower than the cart, and one second of walking at about
		// 4 units per second covers the gap.
		Play.Player.position = Play.Get<Transform>("FoodCart").position - new Vector3(0, 1, 4);
		game.Do("hold Joystick 0 30", "wait 1", "release");
	}

	[Fact]
	public void LowEnergyPointsToTheCartWhichRefillsSeventyAndMoves()
	{
		Game game = Play.Ride(quest: false);
		// Energy gets low between 47 s and 50 s of riding, and then the feed sprite and the arrow
		// appear.
		game.Do("wait 47");
		Assert.False(Play.Shown("FeedSprite"));
		game.Do("wait 3");
		Assert.True(Play.Shown("FeedSprite"));
		Assert.True(Play.Shown("ArrowHolder"));
		HealthBarScript health = Play.Get<HealthBarScript>("HealthBar");
		float before = health.CurrentHealth;
		Vector3 cart = Play.Get<Transform>("FoodCart").position;
		WalkToTheCart(game);
		Assert.Equal("clip Player: horse_eating", Play.LastClip);
		Assert.True(Play.Shown("SideCamera"));
		// The range allows for energy drained while walking to the cart, on top of the refill of
		// 70.
		Assert.InRange(health.CurrentHealth, before + 67, before + 70);
		Assert.False(Play.Shown("FeedSprite"));
		game.Do("wait 2.5");
		// About 2.5 s after eating, the cart moves and the main camera returns.
		Assert.NotEqual(cart, Play.Get<Transform>("FoodCart").position);
		Assert.True(Play.Shown("MainCamera"));
		Assert.False(Play.Shown("SideCamera"));
	}

	[Fact]
	public void RefillStopsAtFullAndEnergyDoesNotDrainWhileEating()
	{
		Game game = Play.Ride();
		WalkToTheCart(game);
		HealthBarScript health = Play.Get<HealthBarScript>("HealthBar");
		// The ride has just begun, so energy is close to the 240 maximum, and the refill stops
		// there.
		Assert.InRange(health.CurrentHealth, 239.4f, 240);
		game.Do("wait 1.5");
		Assert.InRange(health.CurrentHealth, 239.4f, 240);
	}

	[Fact]
	public void EnergyDoesNotDrainWhilePaused()
	{
		Game game = Play.Ride();
		game.Do("click Home");
		float paused = Play.Get<HealthBarScript>("HealthBar").CurrentHealth;
		game.Do("wait 5");
		// The 0.3 margin allows for a little drain during the click itself.
		Assert.InRange(Play.Get<HealthBarScript>("HealthBar").CurrentHealth, paused - 0.3f, paused);
	}

	[Theory]
	[InlineData(false, "GameOverScreen", "GameOverRestart", "GameOverMainMenu")]
	[InlineData(true, "LevelFailedScreen", "FailedRetry", "FailedMainMenu")]
	public void EmptyEnergyEndsTheRideOnceThenRetryOrMainMenu(bool quest, string screen, string retry, string menu)
	{
		Game game = Play.Ride(quest);
		// 100 seconds is enough to empty the energy. The end screen is counted once, and it is the
		// first game over, so no ad is shown.
		game.Do("wait 100");
		Assert.Equal(0, Play.Get<HealthBarScript>("HealthBar").CurrentHealth);
		Assert.Equal(1, Play.Count("shown " + screen));
		Assert.Equal(0, Play.Count("ad interstitial"));
		StaticVariables.mScore = 5;
		game.Do("click " + retry);
		// One scene line comes from the first ride and one from the retry, and the retry resets
		// the score to 0.
		Assert.Equal(2, Play.Count("scene Scene1"));
		Assert.Equal(0, StaticVariables.mScore);
		Play.Ride(quest).Do("wait 100", "click " + menu);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void OnlyEveryFourthGameOverShowsAnAd()
	{
		for (int ride = 1; ride <= 4; ride++)
		{
			// Later rides use new Game instead of Play.Start, so the game-over counter that Start
			// resets keeps counting, and only the fourth game over shows an ad.
			Game game = ride == 1 ? Play.Ride() : new Game(false, "Scene1", Play.Lines.Add);
			// The lines are cleared each round, so the ad count covers only the current game over.
			Play.Lines.Clear();
			game.Do("click ObjectiveOK");
			Play.Get<ClickListeners>("Player").GameOver(false);
			Assert.Equal(ride == 4 ? 1 : 0, Play.Count("ad interstitial"));
		}
	}

	[Fact]
	public void LevelCompleteAtTheTargetAndItsMainMenuUnlocksTheNextLevel()
	{
		Game game = Play.Ride();
		game.JumpFirstHurdle();
		Assert.False(Play.Shown("LevelCompleteScreen"));
		// The complete screen does not appear when the hurdle is cleared, only within the next 3
		// seconds.
		game.Do("wait 3");
		Assert.True(Play.Shown("LevelCompleteScreen"));
		Assert.True(Play.Shown("CompleteNext"));
		game.Do("click CompleteMainMenu");
		Assert.Equal(0, Application.loadedLevel);
		// Going to the main menu from the complete screen raises LevelsUnlocked from 0 to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Theory]
	[InlineData(0, "CompleteNext", 1)]
	[InlineData(4, "CompleteRetry", 4)]
	public void LevelCompleteGoesOnOrRetries(int level, string button, int then)
	{
		Game game = Play.Ride(level: level);
		// The score is set so that one hurdle reaches the level's target. For example, level 4
		// starts at 20 and goes to 25.
		StaticVariables.mScore = 5 * level;
		game.JumpFirstHurdle();
		game.Do("wait 3", "click " + button);
		Assert.Equal(2, Play.Count("scene Scene1"));
		Assert.Equal(then, GameController.CurrentLevel);
	}

	[Fact]
	public void NextIsHiddenAtTheLastLevel()
	{
		Game game = Play.Ride(level: 19);
		// Level 19 starts at 95, so the hurdle brings it to 100. Being the last level, it offers
		// no Next.
		StaticVariables.mScore = 95;
		game.JumpFirstHurdle();
		game.Do("wait 3");
		Assert.True(Play.Shown("LevelCompleteScreen"));
		Assert.False(Play.Shown("CompleteNext"));
	}

	/// <summary>
	/// The cases are: moving past the last unlocked level when unlocking is allowed, the same move
	/// refused without unlocking, a move into a level that is already unlocked, a current level
	/// beyond the unlocked count, and the last level, 19, which never moves.
	/// </summary>
	[Theory]
	[InlineData(3, 3, true, true, 4, 4)]
	[InlineData(3, 3, false, false, 3, 3)]
	[InlineData(2, 3, true, true, 3, 3)]
	[InlineData(5, 3, true, false, 5, 3)]
	[InlineData(19, 19, true, false, 19, 19)]
	public void GotoNextLevelMovesWithinTheUnlockedLevels(int current, int unlocked, bool unlock, bool moved, int level, int stored)
	{
		Play.Ride();
		GameController.CurrentLevel = current;
		PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
		Assert.Equal(moved, Play.Get<GameController>("GameController").GotoNextLevel(unlock));
		Assert.Equal(level, GameController.CurrentLevel);
		Assert.Equal(stored, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	/// <summary>
	/// With unlocking, target 1 is accepted and the stored count becomes 1. Target 3 is within the
	/// 4 unlocked and is accepted as is. Target 5 is refused, and the level stays 0.
	/// </summary>
	[Theory]
	[InlineData(1, 4, true, true, 1, 1)]
	[InlineData(3, 4, false, true, 3, 4)]
	[InlineData(5, 4, false, false, 0, 4)]
	public void GotoLevelAcceptsUnlockedLevelsOrUnlocksOnRequest(int target, int unlocked, bool unlock, bool accepted, int level, int stored)
	{
		// GotoLevel is static, so these cases need no ride.
		PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
		GameController.CurrentLevel = 0;
		Assert.Equal(accepted, GameController.GotoLevel(target, unlock));
		Assert.Equal(level, GameController.CurrentLevel);
		Assert.Equal(stored, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void EndlessNeverCompletesALevel()
	{
		Play.Ride(quest: false);
		StaticVariables.mScore = 1000;
		// In endless mode even a score of 1000 does not complete a level.
		Assert.False(Play.Get<GameController>("GameController").CheckForLevelSuccess());
	}
}
