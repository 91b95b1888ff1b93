/*
 * Each test starts a fresh ride through Play.Start or Play.Ride, drives it with text commands such
 * as click, hold, wait and key, and then checks the game objects, the static flags and the lines
 * the game wrote to Play.Lines. The tests cover the help and objective pages that come before a
 * ride, the time challenge and its timer, joystick speeds and turning, tiredness, terrain and
 * walls, jumps, rear-ups, pausing and quitting. Waits are in seconds, so distances come from speed
 * multiplied by time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The start of a ride, the time challenge, the joystick, jumps, rear-ups and the pause.</summary>
public class RideTests
{
	[Fact]
	public void QuestRideShowsThreeHelpPagesThenTheObjectiveThenTheControls()
	{
		// Level 3 is zero-based here, so the objective shows "4", and it is a first ride, so all
		// three help pages come before the objective.
		Game game = Play.Start("Scene1", level: 3);
		game.Do("click HelpOK", "click HelpOK", "click HelpOK", "wait 0.1");
		Assert.Equal(new[] { "shown HelpPage1", "shown HelpPage2", "shown HelpPage3" }, Play.Lines.Where(l => l.StartsWith("shown HelpPage")));
		Assert.Equal("4", Play.Text("ObjectiveLevel"));
		Assert.Equal("20", Play.Text("ObjectiveScore"));
		Assert.False(Play.Shown("Controls"));
		game.Do("click ObjectiveOK");
		Assert.True(Play.Shown("Joystick"));
		Assert.False(Play.Shown("TimeChallengeScreen"));
	}

	/// <summary>
	/// Quest rides skip the help pages on a later ride and go straight to the objective. Endless
	/// rides always end on page 4, but show pages 1 to 3 only on a first ride.
	/// </summary>
	[Theory]
	[InlineData(false, true, "HelpPage1 HelpPage2 HelpPage3 HelpPage4", "Joystick")]
	[InlineData(false, false, "HelpPage4", "Joystick")]
	[InlineData(true, false, "", "LevelObjectiveScreen")]
	public void HelpPagesOnAFirstOrLaterRide(bool quest, bool firstRide, string pages, string then)
	{
		Game game = Play.Start("Scene1", quest, firstRide: firstRide);
		// The loop stops as soon as HelpOK is gone, and after four clicks at most, so a case that
		// shows fewer pages sends no extra clicks.
		for (int i = 0; i < 4 && Play.Shown("HelpOK"); i++)
			game.Do("click HelpOK");
		// Substring(6) strips the "shown " prefix and leaves only the page names.
		Assert.Equal(pages, string.Join(" ", Play.Lines.Where(l => l.StartsWith("shown HelpPage")).Select(l => l.Substring(6))));
		Assert.True(Play.Shown(then));
	}

	[Fact]
	public void TimeLimitShowsTheChallengeCountsDownAndFailsAtZero()
	{
		Game game = Play.Ride(level: 11);
		// Level 11 has a 75 second limit, and the controls stay hidden until TimeOK is clicked.
		Assert.Equal("75 seconds", Play.Text("TimeChallengeText"));
		Assert.False(Play.Shown("Controls"));
		game.Do("click TimeOK", "wait 0.5");
		Assert.True(Play.Shown("Joystick"));
		// After 0.5 s, 74.5 s remain, and the timer shows 01:14.
		Assert.Equal("01:14", Play.Text("Timer"));
		// At 74.5 s elapsed the ride has not failed yet. At 76 s it has, and the timer shows
		// 00:00.
		game.Do("wait 74");
		Assert.False(Play.Shown("LevelFailedScreen"));
		game.Do("wait 1.5");
		Assert.Equal("00:00", Play.Text("Timer"));
		Assert.True(Play.Shown("LevelFailedScreen"));
	}

	[Fact]
	public void TimerLeavesAPausedSpanOut()
	{
		Game game = Play.Ride(level: 2);
		game.Do("click TimeOK", "wait 1");
		Timer timer = Play.Get<Timer>("Timer");
		timer.pause();
		game.Do("wait 5");
		// The 5 seconds spent paused are not counted, so one second of running gives about 1.
		Assert.InRange(timer.GetElapsedSeconds(), 0.9f, 1.1f);
		timer.resume();
		game.Do("wait 1");
		// One second before the pause and one after it add up to about 2.
		Assert.InRange(timer.GetElapsedSeconds(), 1.9f, 2.1f);
	}

	[Theory]
	[InlineData(30, "horse_walk", "sound walk", 4)]
	[InlineData(70, "horse_trot", "sound trot", 8)]
	[InlineData(150, "horse_run", "sound run", 14)]
	public void JoystickWalksTrotsAndRunsWithClipsAndSounds(int up, string clip, string sound, float speed)
	{
		Game game = Play.Ride();
		game.Do("hold Joystick 0 " + up, "wait 1");
		Assert.Equal("clip Player: " + clip, Play.LastClip);
		Assert.Contains(sound, Play.Lines);
		// The last argument is units per second, so after one second z falls between 90% and 100%
		// of it.
		Assert.InRange(Play.Player.position.z, speed * 0.9f, speed);
		Assert.True(StaticVariables.isHorseMoving);
		game.Do("release");
		Assert.False(StaticVariables.isHorseMoving);
		Assert.Equal("clip Player: horse_Idle", Play.LastClip);
	}

	[Fact]
	public void TouchJoystickTurnsTheHorseOnAndroid()
	{
		Play.Ride(android: true).Do("hold Joystick 60 0", "wait 1");
		// A sideways hold of 60 turns the horse to about 60 degrees without moving it forward.
		Assert.InRange(Play.Player.eulerAngles.y, 55, 61);
		Assert.Equal(0, Play.Player.position.z);
	}

	[Fact]
	public void RunningTiresTheHorseWhichThenTrotsAndCannotJumpUntilRestedToHalf()
	{
		Game game = Play.Ride();
		// Moving to x = -25 keeps the four seconds of running away from anything that could stop
		// it.
		Play.Player.position = new Vector3(-25, 0, 0);
		game.Do("hold Joystick 0 150", "wait 4.2");
		PlayerJoyStickMouse stick = Play.Get<PlayerJoyStickMouse>("Joystick");
		Assert.True(stick.IsTired);
		Assert.Contains("sound breathing", Play.Lines);
		Assert.Equal("clip Player: horse_trot", Play.LastClip);
		game.Do("key space");
		Assert.DoesNotContain("clip Player: horse_jump", Play.Lines);
		// After 3.5 s of rest the horse is still tired. After 4.1 s it has rested enough to jump
		// again.
		game.Do("wait 3.5");
		Assert.True(stick.IsTired);
		game.Do("wait 0.6");
		Assert.False(stick.IsTired);
	}

	[Fact]
	public void TirednessBarClampsToItsRange()
	{
		Play.Ride();
		TirednessBar bar = Play.Get<TirednessBar>("TirednessBar");
		Transform green = Play.Get<Transform>("TirednessGreen");
		// A value of 32 gives the emptiest bar and 0 the fullest. Values outside that range draw
		// the same as the nearest end.
		bar.SetTiredness(32);
		float empty = green.localScale.x;
		bar.SetTiredness(100);
		Assert.Equal(empty, green.localScale.x);
		bar.SetTiredness(0);
		float full = green.localScale.x;
		bar.SetTiredness(-5);
		Assert.Equal(full, green.localScale.x);
		Assert.True(full > empty);
	}

	[Fact]
	public void HorseFollowsTheTerrainAndAWallStopsIt()
	{
		Game game = Play.Ride();
		Play.Player.position = new Vector3(0, 0, 126);
		// Walking at about 4 units per second from z = 126 reaches raised ground within 2 s and
		// level ground again 3 s later.
		game.Do("hold Joystick 0 30", "wait 2");
		Assert.InRange(Play.Player.position.y, 1, 2);
		game.Do("wait 3");
		Assert.InRange(Play.Player.position.y, 0, 0.6f);
		Play.Player.position = new Vector3(10, 0, 190);
		game.Do("hold Joystick 0 150", "wait 3");
		// Three seconds of running at about 14 units per second would carry the horse far past z =
		// 199, so the wall is what holds it there.
		Assert.InRange(Play.Player.position.z, 190, 199);
		// Leaving the barrel as it reaches the wall still leaves it held back by the wall.
		GameObject.Find("Barrel").transform.position = new Vector3(0, 1, 196.5f);
		Play.Player.position = new Vector3(0, 0, 196.5f);
		game.Do("wait 3");
		Assert.InRange(Play.Player.position.z, 190, 199);
	}

	[Fact]
	public void JumpPlaysItsClipMovesTheCameraAndLiftsTheHorse()
	{
		Game game = Play.Ride();
		Vector3 camera = Play.Get<Transform>("MainCamera").localPosition;
		// Jumping from a standstill lifts the horse and moves the camera. Both return to their
		// starting values within 1.3 s.
		game.Do("key space", "wait 0.3");
		Assert.Contains("clip Player: horse_jump", Play.Lines);
		Assert.Contains("sound backLeg", Play.Lines);
		Assert.NotEqual(camera, Play.Get<Transform>("MainCamera").localPosition);
		Assert.True(Play.Get<Transform>("Horse").localPosition.y > 1);
		game.Do("wait 1");
		Assert.Equal(camera, Play.Get<Transform>("MainCamera").localPosition);
		Assert.Equal(0, Play.Get<Transform>("Horse").localPosition.y);
		Assert.False(StaticVariables.isHorseAnimatingJumporRearUp);
	}

	[Fact]
	public void WhinnyOnEveryThirdJump()
	{
		Game game = Play.Ride();
		// Each 1.3 s wait lets a jump finish before the next one starts, so three separate jumps
		// are counted.
		game.Do("key space", "wait 1.3", "key space", "wait 1.3");
		Assert.Equal(0, Play.Count("sound whinny"));
		game.Do("key space", "wait 1.3");
		Assert.Equal(1, Play.Count("sound whinny"));
	}

	[Fact]
	public void RearUpShowsTheFrontCameraUntilItEnds()
	{
		Game game = Play.Ride();
		game.Do("click Stand");
		Assert.Equal("clip Player: horse_rear_up", Play.LastClip);
		Assert.Contains("sound horseStand", Play.Lines);
		Assert.True(Play.Shown("FrontCamera"));
		Assert.False(Play.Shown("MainCamera"));
		// The rear-up lasts less than 1.6 s, and the main camera comes back when it ends.
		game.Do("wait 1.6");
		Assert.True(Play.Shown("MainCamera"));
		Assert.False(Play.Shown("FrontCamera"));
		Assert.Equal("clip Player: horse_looking_around", Play.LastClip);
	}

	[Fact]
	public void HomePausesWithAnAdAndRefusesJumpsAndThePauseScreenGoesToTheMenu()
	{
		Game game = Play.Ride();
		// The space key is pressed after the pause, to check that a paused ride refuses the jump.
		game.Do("click Home", "key space");
		Assert.Equal(1, Play.Count("ad interstitial"));
		Assert.True(Play.Shown("PauseScreen"));
		Assert.False(Play.Shown("Joystick"));
		Assert.DoesNotContain("clip Player: horse_jump", Play.Lines);
		game.Do("click PauseMainMenu");
		// Going to the main menu loads level 0 and clears the pause flag.
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(StaticVariables.game_Pause);
	}

	[Fact]
	public void QuitEndsTheAnalyticsSession()
	{
		Play.Ride().Do("quit");
		Assert.Contains("analytics session ended", Play.Lines);
	}
}
