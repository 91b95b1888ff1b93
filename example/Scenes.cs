using UnityEngine;

/// <summary>
/// The four scenes in build order, built as the engine would load them: every object, tag, field,
/// collider, camera, sound and clip that the scripts look up. HUD cameras sit at y 1000, high above the
/// ride, and look along +z; one unit is 64 pixels.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.AddScene("MainMenu3D", MainMenu3D);
		Host.AddScene("LevelSelection", LevelSelection);
		Host.AddScene("Selection", Selection);
		Host.AddScene("Scene1", Scene1);
	}

	static void MainMenu3D()
	{
		ScreenCamera("Main Camera", 0, true);
		MainMenu menu = Obj("MainMenu", null, 0, 0, 0).AddComponent<MainMenu>();
		menu.Quest = Button("Quest", null, 0, 1.5f);
		menu.Endless = Button("Endless", null, 0, 0);
		menu.Sound = Button("Sound", null, 0, -1.5f);
	}

	static void LevelSelection()
	{
		ScreenCamera("Main Camera", 0, false);
		GameObject screen = Obj("LevelSelection", null, 0, 0, 0);
		screen.AddComponent<AudioSource>().clip = new AudioClip("levelMusic", 60);
		LevelSelctionClickListener listener = screen.AddComponent<LevelSelctionClickListener>();
		GameObject levels = Obj("Levels", null, 0, 0, 0);
		for (int i = 0; i < 20; i++)
		{
			GameObject level = Button("Level" + (i + 1), levels, -4 + 2 * (i % 5), 2.5f - 1.5f * (i / 5));
			level.GetComponent<DialogButton>().Tagging = i;
			level.GetComponent<DialogButton>().hasTexture = false;
			level.GetComponent<SpriteRenderer>().sprite = new Sprite { name = i == 0 ? "1o" : "locked" };
		}
		listener.back = Button("Back", null, -6, -4);
		listener.lockeddialog = Obj("LockedDialog", null, 0, 0, -1);
		listener.OK = Button("LockedOK", listener.lockeddialog, 0, -3.5f);
		Obj("MainMenuSound", null, 0, 0, 0);
		Obj("btnClickSound", null, 0, 0, 0).AddComponent<AudioSource>().clip = new AudioClip("buttonClick", 0.2f);
		Obj("GameMenu", null, 0, 0, 0).AddComponent<GameMenu>();
	}

	static void Selection()
	{
		ScreenCamera("Main Camera", 0, true);
		GameObject screen = Obj("Selection", null, 0, 0, 0);
		SelectionClickListeners listener = screen.AddComponent<SelectionClickListeners>();
		listener.Horse1 = Button("Horse1", null, -4.5f, 0);
		listener.Horse2 = Button("Horse2", null, -1.5f, 0);
		listener.Horse3 = Button("Horse3", null, 1.5f, 0);
		listener.Horse4 = Button("Horse4", null, 4.5f, 0);
		screen.AddComponent<HomeButton>().HomeButtonObject = Button("Home", null, 6.5f, 4.3f);
		Obj("GameMenu", null, 0, 0, 0).AddComponent<GameMenu>();
	}

	/// <summary>
	/// The ride: terrain with a raised step, four hurdles along +z (a low fence and a trigger above it),
	/// the cart, a barrel, two walls, the player, and the HUD with its controls and dialogs.
	/// </summary>
	static void Scene1()
	{
		ScreenCamera("HudCamera", 1000, true);
		Solid("Terrain", null, 0, -1, 100, 100, 2, 300, "Terrain").layer = 8;
		Solid("Step", null, 0, 0.5f, 135, 40, 1, 10, "Terrain").layer = 8;
		Solid("WallEnd", null, 0, 5, 200, 60, 10, 1, "Wall");
		Solid("WallSide", null, 30, 5, 100, 1, 10, 300, "Wall");
		Solid("Barrel", null, 0, 1, 165, 2, 2, 2, "Untagged").AddComponent<GenericCollider>();
		for (int i = 1; i <= 4; i++)
		{
			GameObject hurdle = Solid("Hurdle" + i, null, 0, 1.1f, 30 * i - 10, 6, 2.2f, 0.2f, "Hurdle");
			hurdle.AddComponent<Rigidbody>();
			hurdle.AddComponent<HurdleLogic>();
			hurdle.AddComponent<SimpleHurdleScoring>();
			Solid("Hurdle" + i + "Top", hurdle, 0, 1.9f, 0, 6, 2, 0.5f, "Untagged").GetComponent<BoxCollider>().isTrigger = true;
		}
		GameObject cart = Solid("FoodCart", null, -15, 1, 40, 2, 2, 2, "HealthRefiller");
		cart.AddComponent<HurdleLogic>();
		cart.AddComponent<Renderer>().material.mainTexture = new Texture { name = "foodcart" };
		GameObject gameController = Obj("GameController", null, 0, 0, 0);
		gameController.tag = "GameController";
		GameController controller = gameController.AddComponent<GameController>();
		controller.FoodCart = cart.transform;
		controller.FoodCartPositions = new[] { new Vector3(-15, 1, 40), new Vector3(15, 1, 60), new Vector3(-15, 1, 90) };
		controller.levels = new Levels[20];
		for (int i = 0; i < 20; i++)
			controller.levels[i] = new Levels { Score = 5 * (i + 1), Time = i % 3 == 2 ? 20 + 5 * i : 0 };

		GameObject player = Obj("Player", null, 0, 0, 0);
		player.tag = "Player";
		player.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		Animation clips = player.AddComponent<Animation>();
		Clip(clips, "horse_Idle", 2, true);
		Clip(clips, "horse_walk", 1, true);
		Clip(clips, "horse_trot", 0.8f, true);
		Clip(clips, "horse_run", 0.6f, true);
		Clip(clips, "horse_jump", 1.2f, false, 0f, "JumpAnimStart", 0.1f, "startKickAnimation", 0.5f, "stopKickAnimation", 1.2f, "JumpAnimStop")
			.SetCurve("Horse", typeof(Transform), "localPosition.y", new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.3f, 2), new Keyframe(0.9f, 2), new Keyframe(1.2f, 0)));
		Clip(clips, "horse_rear_up", 1.5f, false, 0f, "StandAnimStart", 0.8f, "HorseKickGroundAnimStart", 1.5f, "StandAnimStop");
		Clip(clips, "horse_looking_around", 2, false, 0.2f, "lookingAroundAnimStart");
		Clip(clips, "horse_eating", 3, false, 0f, "startEatingAnimation", 0.5f, "snifAnimStart", 3f, "stopEatingAnimation");
		GameObject horse = Solid("Horse", player, 0, 0, 0, 1, 0.8f, 2, "Horse");
		horse.GetComponent<BoxCollider>().center = new Vector3(0, 1.5f, 0);
		horse.AddComponent<Renderer>();
		player.AddComponent<CollisionScript>();
		player.AddComponent<GravityScript>();
		ClickListeners listener = player.AddComponent<ClickListeners>();
		listener.player = player.transform;
		listener.MainCamera = Obj("MainCamera", player, 0, 3, -8);
		listener.FrontCamera = Obj("FrontCamera", player, 0, 2, 6);
		listener.SideCamera = Obj("SideCamera", player, 6, 2, 0);
		listener.SideCamera.SetActive(false);
		Obj("ArrowHolder", player, 0, 4, 0).AddComponent<ArrowLocator>();

		GameObject hud = Obj("HUD", null, 0, 1000, 0);
		GameObject score = Picture("Score", hud, -6, 4.3f);
		listener.scoreText = Text("ScoreText", score, 1, 0);
		Clip(Picture("hiscore", hud, -6, 3.5f).AddComponent<Animation>(), "hiscoreAnim", 1.5f, false);
		listener.HighScoreText = Text("HighScoreText", hud, -5, 3.5f);
		HealthBarScript health = Picture("HealthBar", hud, -2, 4.5f).AddComponent<HealthBarScript>();
		health.gameObject.tag = "HealthBar";
		health.GreenbarObj_Length = 2;
		Clip(Picture("HealthGreen", health.gameObject, 0, 0).AddComponent<Animation>(), "healthGlow", 0.5f, false);
		TirednessBar tiredness = Picture("TirednessBar", hud, 2, 4.5f).AddComponent<TirednessBar>();
		tiredness.GreenbarObj_Length = 2;
		Picture("TirednessGreen", tiredness.gameObject, 0, 0);
		Text("Timer", hud, 0, 3.5f).gameObject.AddComponent<Timer>();
		Picture("FeedSprite", hud, 0, 2.5f);
		listener.HomeButton = Button("Home", hud, 6.5f, 4.3f);
		listener.Controls = Obj("Controls", hud, 0, 0, 0);
		GameObject stick = Solid("Joystick", listener.Controls, -5.5f, -3.5f, 0, 3, 3, 1, "Untagged");
		stick.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "joystick" };
		stick.AddComponent<PlayerJoyStick>().enabled = Application.platform == RuntimePlatform.Android;
		stick.AddComponent<PlayerJoyStickMouse>().enabled = Application.platform != RuntimePlatform.Android;
		listener.JumpButton = Button("Jump", listener.Controls, 6, -3.5f);
		listener.HorseStandButton = Button("Stand", listener.Controls, 4, -3.5f);

		listener.GeneralHelpScreen = Dialog("GeneralHelpScreen", hud);
		GeneralHelpClickListener help = listener.GeneralHelpScreen.AddComponent<GeneralHelpClickListener>();
		help.Help_Stuffs = new GameObject[4];
		for (int i = 0; i < 4; i++)
			(help.Help_Stuffs[i] = Picture("HelpPage" + (i + 1), listener.GeneralHelpScreen, 0, 1)).SetActive(false);
		help.OkButton = Button("HelpOK", listener.GeneralHelpScreen, 0, -1.5f);

		listener.LevelObjectiveScreen = Dialog("LevelObjectiveScreen", hud);
		LevelObjScrClickListeners objective = listener.LevelObjectiveScreen.AddComponent<LevelObjScrClickListeners>();
		objective.LevelNo_text = Text("ObjectiveLevel", listener.LevelObjectiveScreen, 0, 1);
		objective.scoreText = Text("ObjectiveScore", listener.LevelObjectiveScreen, 0, 0);
		objective.OkButton = Button("ObjectiveOK", listener.LevelObjectiveScreen, 0, -1.5f);

		listener.timeChallengeHelpScreen = Dialog("TimeChallengeScreen", hud);
		timeChallngClickListener time = listener.timeChallengeHelpScreen.AddComponent<timeChallngClickListener>();
		time.GamePlayTime = Text("TimeChallengeText", listener.timeChallengeHelpScreen, 0, 0);
		time.OkBtn = Button("TimeOK", listener.timeChallengeHelpScreen, 0, -1.5f);

		listener.PauseObject = Dialog("PauseScreen", hud);
		health.PauseObj = tiredness.PauseObj = listener.PauseObject;
		Buttons(listener.PauseObject.AddComponent<GameOverButtons>(), "Pause", listener.Controls);
		listener.GameOverObj = Dialog("GameOverScreen", hud);
		Buttons(listener.GameOverObj.AddComponent<GameOverButtons>(), "GameOver", listener.Controls);

		listener.LevelFailedObj = Dialog("LevelFailedScreen", hud);
		listener.LevelFailedObj.AddComponent<AudioSource>().clip = new AudioClip("buttonClick", 0.2f);
		LevelFailedClickListener failed = listener.LevelFailedObj.AddComponent<LevelFailedClickListener>();
		failed.MainMenuBtn = Button("FailedMainMenu", listener.LevelFailedObj, -1.5f, -1.5f);
		failed.RetryBtn = Button("FailedRetry", listener.LevelFailedObj, 1.5f, -1.5f);

		listener.LevelAccomplishObj = Dialog("LevelCompleteScreen", hud);
		listener.LevelAccomplishObj.AddComponent<AudioSource>().clip = new AudioClip("buttonClick", 0.2f);
		LevelSucessClickListener complete = listener.LevelAccomplishObj.AddComponent<LevelSucessClickListener>();
		complete.MainMenuBtn = Button("CompleteMainMenu", listener.LevelAccomplishObj, -2.5f, -1.5f);
		complete.RetryBtn = Button("CompleteRetry", listener.LevelAccomplishObj, 0, -1.5f);
		complete.NextBtn = Button("CompleteNext", listener.LevelAccomplishObj, 2.5f, -1.5f);
		Obj("GameMenu", null, 0, 0, 0).AddComponent<GameMenu>();
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Solid(string name, GameObject parent, float x, float y, float z, float width, float height, float depth, string tag)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.tag = tag;
		go.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
		return go;
	}

	static GameObject Picture(string name, GameObject parent, float x, float y)
	{
		GameObject go = Obj(name, parent, x, y, 0);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name.ToLowerInvariant() };
		return go;
	}

	static TextMesh Text(string name, GameObject parent, float x, float y)
	{
		return Obj(name, parent, x, y, 0).AddComponent<TextMesh>();
	}

	/// <summary>A button the size of one unit, with its sprite and its pressed sprite.</summary>
	static GameObject Button(string name, GameObject parent, float x, float y)
	{
		GameObject go = Picture(name, parent, x, y);
		go.tag = "Button";
		go.AddComponent<BoxCollider>();
		DialogButton button = go.AddComponent<DialogButton>();
		button.hasTexture = true;
		button.texture1 = go.GetComponent<SpriteRenderer>().sprite;
		button.texture2 = new Sprite { name = button.texture1.name + "_pressed" };
		return go;
	}

	/// <summary>A hidden dialog one unit nearer the HUD camera than the HUD, so its buttons are hit first.</summary>
	static GameObject Dialog(string name, GameObject hud)
	{
		GameObject go = Obj(name, hud, 0, 0, -1);
		go.SetActive(false);
		return go;
	}

	static void Buttons(GameOverButtons buttons, string prefix, GameObject controls)
	{
		buttons.MainMenuButton = Button(prefix + "MainMenu", buttons.gameObject, -1.5f, -1.5f);
		buttons.ResumeButton = Button(prefix + "Restart", buttons.gameObject, 1.5f, -1.5f);
		buttons.GameoverObj = buttons.gameObject;
		buttons.Controls = controls;
	}

	static void ScreenCamera(string name, float y, bool sounds)
	{
		GameObject go = Obj(name, null, 0, y, -10);
		go.tag = "HUDCamera";
		go.AddComponent<Camera>();
		if (!sounds)
			return;
		AudioScript audio = go.AddComponent<AudioScript>();
		audio.backLegClip = new AudioClip("backLeg", 0.5f);
		audio.breathingClip = new AudioClip("breathing", 2);
		audio.bgMusic = new AudioClip("bgMusic", 60);
		audio.horseStandClip = new AudioClip("horseStand", 1);
		audio.SniffClip = new AudioClip("sniff", 1);
		audio.kickGroundClip = new AudioClip("kickGround", 1);
		audio.lookAroundClip = new AudioClip("lookAround", 1);
		audio.eatingClip = new AudioClip("eating", 2);
		audio.buttonClick = new AudioClip("buttonClick", 0.2f);
		audio.trotClip = new AudioClip("trot", 0.8f);
		audio.walkClip = new AudioClip("walk", 1);
		audio.runClip = new AudioClip("run", 0.6f);
		audio.singleWheenClip = new AudioClip("whinny", 1);
		audio.crashClip = new AudioClip("crash", 1);
	}

	/// <summary>Adds a clip; events are pairs of time and method name.</summary>
	static AnimationClip Clip(Animation animation, string name, float length, bool loop, params object[] events)
	{
		AnimationClip clip = new AnimationClip(name, length, loop);
		for (int i = 0; i + 1 < events.Length; i += 2)
			clip.AddEvent((float)events[i], (string)events[i + 1]);
		animation.AddClip(clip, name);
		return clip;
	}
}
