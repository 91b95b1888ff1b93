/*
 * Drives the menu scenes without a screen: each test starts a scene with Play.Start, passing
 * options such as quest mode, the number of unlocked levels or Android, then feeds it text
 * commands through Do, such as clicks, holds, key presses and waits. Assertions read back the
 * loaded level index, static game flags, sprite and texture names, GUI labels and how often a
 * reported line such as a click sound appeared.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu, level selection, horse selection, the back-key dialog and the buttons.</summary>
public class MenuTests
{
	[Fact]
	public void QuestGoesToLevelSelectionAndEndlessToHorseSelection()
	{
		Play.Start("MainMenu3D", quest: false).Do("click Quest");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(GameController.QuestMode);
		Play.Start("MainMenu3D").Do("click Endless");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(GameController.QuestMode);
	}

	[Fact]
	public void SoundSwitchesTheMusicOffAndOn()
	{
		Game game = Play.Start("MainMenu3D");
		AudioSource music = Play.Get<AudioSource>("Main Camera");
		Assert.True(music.isPlaying);
		game.Do("click Sound");
		Assert.False(StaticVariables.soundsEnabled);
		Assert.False(music.isPlaying);
		Assert.Equal("sound_pressed", Play.Get<SpriteRenderer>("Sound").sprite.name);
		game.Do("click Sound");
		Assert.True(StaticVariables.soundsEnabled);
		Assert.True(music.isPlaying);
		Assert.Equal("sound", Play.Get<SpriteRenderer>("Sound").sprite.name);
	}

	[Fact]
	public void UnlockedLevelsOpenAndLockedOnesShowTheDialog()
	{
		// With two levels unlocked, Level3 shows its open sprite and Level4 is locked; opening
		// Level3 sets CurrentLevel to 2, so the stored index is one less than the button number.
		Game game = Play.Start("LevelSelection", unlocked: 2);
		Assert.Equal("3o", Play.Get<SpriteRenderer>("Level3").sprite.name);
		Assert.Equal("locked", Play.Get<SpriteRenderer>("Level4").sprite.name);
		game.Do("click Level4");
		Assert.True(Play.Shown("LockedDialog"));
		game.Do("click LockedOK");
		Assert.False(Play.Shown("LockedDialog"));
		game.Do("click Level3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, GameController.CurrentLevel);
	}

	[Fact]
	public void BackGoesToTheMainMenu()
	{
		Play.Start("LevelSelection").Do("click Back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HorseGivesTheRideItsCoatAndHomeGoesBack()
	{
		Play.Start("Selection").Do("click Horse3");
		Assert.Equal("Horse_color_black", Play.Get<Renderer>("Horse").material.mainTexture.name);
		Play.Start("Selection").Do("click Home");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BackKeyAsksBeforeGoingToTheMainMenu()
	{
		Game game = Play.Ride();
		game.Do("key escape");
		// Escape raises a confirmation window whose title is among the recorded GUI labels; Not
		// Now clears them and leaves the ride scene, level 3, loaded.
		Assert.Contains("Back to Main Menu?", Host.GuiLabels);
		game.Do("click Not Now");
		Assert.Empty(Host.GuiLabels);
		Assert.Equal(3, Application.loadedLevel);
		game.Do("key escape", "click Main Menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ButtonShrinksAndSwapsItsSpriteWhilePressedAndActsOnRelease(bool android)
	{
		Game game = Play.Start("Selection", android: android);
		// Half a second into the hold the button already shows its pressed sprite and has played
		// its click sound once, yet the scene stays at level 2 until the release.
		game.Do("hold Horse2 0 0", "wait 0.5");
		Assert.Equal("horse2_pressed", Play.Get<SpriteRenderer>("Horse2").sprite.name);
		Assert.InRange(Play.Get<Transform>("Horse2").localScale.x, 0.4f, 0.7f);
		Assert.Equal(1, Play.Count("sound buttonClick"));
		Assert.Equal(2, Application.loadedLevel);
		game.Do("release");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(2, ClickListeners.HorseID);
	}

	[Fact]
	public void DisabledButtonIgnoresATouchButTheMouseStillReleasesIt()
	{
		// Under Android the disabled button ignores the touch and the scene stays; with the mouse
		// it still loads level 3 but plays no click sound.
		Game game = Play.Start("Selection", android: true);
		Play.Get<DialogButton>("Horse1").SetDisable(true);
		game.Do("click Horse1");
		Assert.Equal(2, Application.loadedLevel);
		game = Play.Start("Selection");
		Play.Get<DialogButton>("Horse1").SetDisable(true);
		game.Do("click Horse1");
		Assert.Equal(0, Play.Count("sound buttonClick"));
		Assert.Equal(3, Application.loadedLevel);
	}
}
