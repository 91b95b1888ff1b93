using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part: loads a scene, steps frames of 0.02 s, turns typed commands into the mouse, or the
/// touches with android, and prints what the screen shows.
/// </summary>
public class Game
{
	public const float FrameTime = 0.02f;
	readonly bool android;
	readonly Action<string> print;
	Touch hold;
	bool holding;

	static Game()
	{
		Scenes.Register();
	}

	public Game(bool android, string scene, Action<string> print)
	{
		this.android = android;
		this.print = print;
		Host.Android = android;
		Host.Output = print;
		Host.Load(scene ?? "MainMenu3D");
	}

	/// <summary>Runs one command line; false once the game has quit.</summary>
	public bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string name = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "click":
				Click(name);
				break;
			case "hold":
				Hold(words);
				break;
			case "release":
				Release();
				break;
			case "key":
				Step(name, null);
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(name) / FrameTime); i > 0; i--)
					Step(null, null);
				break;
			case "look":
				Look();
				break;
			case "quit":
				Host.Quit();
				return false;
			default:
				print("unknown command: " + words[0]);
				break;
		}
		return true;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>The screen point of an active object, seen by the camera tagged HUDCamera.</summary>
	Vector2? Centre(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			print("nothing named " + name + " on the screen");
			return null;
		}
		return GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>().WorldToScreenPoint(go.transform.position);
	}

	/// <summary>hold NAME DX DY: press on NAME, then keep the pointer DX, DY pixels off its centre until release.</summary>
	void Hold(string[] words)
	{
		Release();
		Vector2? centre = words.Length < 4 ? null : Centre(string.Join(" ", words, 1, words.Length - 3));
		if (centre == null)
			return;
		hold = new Touch { position = centre.Value, phase = TouchPhase.Began };
		holding = true;
		Step(null, null);
		hold.position = new Vector2(hold.position.x + Number(words[words.Length - 2]), hold.position.y + Number(words[words.Length - 1]));
		hold.phase = TouchPhase.Moved;
	}

	/// <summary>Press and release on a button, or on a GUI button by its label, then one more frame so that what the release opened has started. The mouse lets go of a hold first.</summary>
	void Click(string name)
	{
		if (GameObject.Find(name) == null && Host.GuiLabels.Contains(name))
		{
			Step(null, name);
			Step(null, null);
			return;
		}
		Vector2? centre = Centre(name);
		if (centre == null)
			return;
		if (!android)
			Release();
		Touch touch = new Touch { fingerId = holding ? 1 : 0, position = centre.Value, phase = TouchPhase.Began };
		Step(null, null, touch);
		touch.phase = TouchPhase.Ended;
		Step(null, null, touch);
		Step(null, null);
	}

	void Release()
	{
		if (!holding)
			return;
		hold.phase = TouchPhase.Ended;
		Step(null, null);
		holding = false;
	}

	void Step(string key, string guiLabel, params Touch[] touches)
	{
		List<Touch> all = new List<Touch>(touches);
		if (holding)
			all.Insert(0, hold);
		if (android || all.Count == 0)
			Host.SetInput(key, Vector3.zero, false, false, false, all.ToArray(), guiLabel);
		else
		{
			Touch mouse = all[all.Count - 1];
			Host.SetInput(key, mouse.position, mouse.phase == TouchPhase.Began, mouse.phase != TouchPhase.Ended, mouse.phase == TouchPhase.Ended, new Touch[0], guiLabel);
		}
		Host.Step(FrameTime);
	}

	/// <summary>Each visible object with a text, a sprite or a texture (and where it stands), then the GUI labels.</summary>
	void Look()
	{
		foreach (GameObject go in Host.Objects)
		{
			TextMesh text = go.GetComponent<TextMesh>();
			Renderer renderer = go.GetComponent<Renderer>();
			if (!go.activeInHierarchy || (text == null && renderer == null))
				continue;
			string line = "  " + go.name;
			if (text != null)
				line += " text \"" + text.text + "\"";
			if (renderer is SpriteRenderer && ((SpriteRenderer)renderer).sprite != null)
				line += " sprite " + ((SpriteRenderer)renderer).sprite.name;
			if (renderer != null && renderer.material.mainTexture != null)
				line += " texture " + renderer.material.mainTexture.name + " at " + go.transform.position;
			print(line);
		}
		foreach (string label in Host.GuiLabels)
			print("  gui " + label);
	}
}
