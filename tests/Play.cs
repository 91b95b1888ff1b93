using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's game on a scene with the static state a fresh run has, and keeps the screen's lines.
/// </summary>
static class Play
{
	public static List<string> Lines = new List<string>();

	public static Game Start(string scene, bool quest = true, int level = 0, bool android = false, bool firstRide = true, int unlocked = 0)
	{
		StaticVariables.reset();
		StaticVariables.soundsEnabled = true;
		PlayerPrefs.SetInt("HighScore", 0);
		PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
		GameController.QuestMode = quest;
		GameController.CurrentLevel = level;
		ClickListeners.HorseID = 1;
		GameMenu.show = false;
		Time.timeScale = 1;
		typeof(GeneralHelpClickListener).GetField("HelpDisplay_count", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, firstRide ? 0 : 1);
		typeof(ClickListeners).GetField("Gameover_count", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		Lines = new List<string>();
		return new Game(android, scene, Lines.Add);
	}

	/// <summary>A later ride, past its help page or objective, with the controls on.</summary>
	public static Game Ride(bool quest = true, int level = 0, bool android = false)
	{
		Game game = Start("Scene1", quest, level, android, false);
		game.Do(quest ? "click ObjectiveOK" : "click HelpOK");
		return game;
	}

	/// <summary>Runs from the start line and jumps the first hurdle.</summary>
	public static void JumpFirstHurdle(this Game game)
	{
		game.Do("hold Joystick 0 150", "wait 0.7", "key space", "wait 1.5", "release");
	}

	public static void Do(this Game game, params string[] commands)
	{
		foreach (string command in commands)
			game.Run(command);
	}

	public static int Count(string line) { return Lines.Count(l => l == line); }

	public static string LastClip { get { return Lines.Last(l => l.StartsWith("clip Player")); } }

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	public static Transform Player { get { return GameObject.Find("Player").transform; } }

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static string Text(string name) { return Get<TextMesh>(name).text; }
}
