// The host's part, no part of the game's scripts: builds the scenes that the Unity editor would hold
// (mainmenu, Level1, Level2) out of the real script classes, runs frames, and takes the player's input
// as typed commands, one a line on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// The order matters: Host.Start builds entry 0 at once, and a load by name looks its index up
	/// in this array.
	/// </summary>
	static readonly string[] Levels = { "mainmenu", "Level1", "Level2" };
	/// <summary>
	/// The last screen text printed, so that Show prints only when what the GUI drew changes. Start
	/// sets it back to null so the first screen always prints.
	/// </summary>
	static string shown;

	public static void Main()
	{
		Start();
		string line;
		// Reading stops at the end of input, or once Application.Quit has set Host.quit.
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Start()
	{
		shown = null;
		Host.Start(Levels, Build);
		// One frame runs Awake, Start, Update and OnGUI on the menu, so there is a screen to show.
		Run(1);
		Show();
	}

	/// <summary>
	/// The new GameObject already holds a Transform and is in the scene. The position is set before
	/// the component is added, so the component's Awake sees it.
	/// </summary>
	static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g.AddComponent<T>();
	}

	/// <summary>
	/// The indexer creates the clip's state on first use, so setting the length also registers the
	/// clip. Once its time reaches the length, the clip stops and rewinds.
	/// </summary>
	static Animation Clip(GameObject g, string clip, float length)
	{
		Animation animation = g.AddComponent<Animation>();
		animation[clip].length = length;
		return animation;
	}

	/// <summary>
	/// The host calls this for level 0 and again on each load, with the level's name. The four ad
	/// and analytics objects go into every scene, and the menu returns early.
	/// </summary>
	static void Build(string level)
	{
		Add<AdmobVNTIS>("AdmobVNTIS");
		Add<AdmobVNTIS_Interstitial>("AdmobVNTIS_Interstitial");
		Add<AdmobMIRETRA>("AdmobMIRETRA");
		Add<SendDataToGoogleAnalytics>("SendDataToGoogleAnalytics");
		if (level == "mainmenu")
		{
			Add<MainMenu>("MainMenu").gameObject.AddComponent<AudioSource>();
			GameObject menuJet = new GameObject("Jet");
			Clip(menuJet, "jetpass", 4).Play("jetpass");
			menuJet.AddComponent<DestroyObjectWhenAnimationFinished>().animationName = "jetpass";
			Add<JetPassingMainMenu>("JetPassingMainMenu").Jet = menuJet;
			Add<clickToShowMarginAndThenAlign>("MarginAndAlign");
			Add<clickToShowRules>("Rules");
			Add<clicktoloadinterstitial>("LoadInterstitial");
			return;
		}
		// Save flags are keyed by object name, so the two levels' keys and boxes have names of their own.
		int second = level == "Level2" ? 1 : 0;
		GameObject player = new GameObject("Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<Accelerometer>();
		PlayerSprint sprint = player.AddComponent<PlayerSprint>();
		// The player's transform stands in for both Player and Camera on the keys, boxes and door.
		Transform eyes = player.transform;
		KeysForSpecialBox keys = Add<KeysForSpecialBox>("KeysForSpecialBox");
		SaveGame save = Add<SaveGame>("SaveGame");
		save.keys = keys;
		DBStoreController store = Add<DBStoreController>("DBStoreController");
		Add<WeaponInfo>("Pistol").gunName = "Pistol";
		Add<WeaponInfo>("Shotgun").gunName = "Shotgun";
		PauseMenu pause = Add<PauseMenu>("PauseMenu");
		pause.SC = store;
		pause.sg = save;
		Add<LevelCompleted>("LevelCompleted").sg = save;
		// For Level1, i runs 1..4 and gives Key1..Key4 at x = 10..40. For Level2 (second = 1), i
		// runs 1..5 and gives Key5..Key9 at x = 10..50. The boxes are SpecialBox1-2 in Level1 and
		// SpecialBox3-4 in Level2.
		for (int i = 1; i <= 4 + second; i++)
		{
			KeyScript key = Add<KeyScript>("Key" + (i + 4 * second), 10 * i, 0, 10);
			key.keys = keys;
			key.Player = eyes;
			key.gameObject.AddComponent<Renderer>();
		}
		for (int i = 1; i <= 2; i++)
		{
			OpenSpecialBox box = Add<OpenSpecialBox>("SpecialBox" + (i + 2 * second), 10 * i, 0, -10);
			box.Keys = keys;
			box.Camera = eyes;
			box.gameObject.AddComponent<Renderer>();
			Clip(box.gameObject, "BoxOpenAnimation", 1);
		}
		OpenDoor door = Add<OpenDoor>("Door1", 0, 0, 60);
		door.keys = keys;
		door.Player = eyes;
		door.gameObject.AddComponent<Renderer>();
		// The clip is keyed by whatever AnimationName the door script holds at this point.
		Clip(door.gameObject, door.AnimationName, 1);
		Add<MoneyAlreadyPicked>("Money1", -10, 0, 10);

		JetScript jet = Add<JetScript>("Jet", 0, 50, 0);
		Clip(jet.gameObject, "jetpass", 4);
		jet.SpawnPos = jet.JetExplosionPos = jet.transform;
		jet.Box = Crate("BSCrate");
		// The crate leaves the scene as a template: it gets no frame calls and Find doesn't see
		// it.
		Host.Prefab(jet.Box);
		jet.BoxWithKey = Crate("BSCrateWithKey");
		// The keyed crate stays in the scene but inactive, so frames and Find skip it until
		// SetActive(true).
		jet.BoxWithKey.SetActive(false);
		GameObject explosion = new GameObject("Explosion");
		// The clip is played before the explosion becomes a template. Cloning copies the playing
		// flag, so each copy starts playing.
		Clip(explosion, "explode", 1).Play("explode");
		explosion.AddComponent<DestroyObjectWhenAnimationFinished>().animationName = "explode";
		Host.Prefab(explosion);
		jet.LargeExplosion = explosion;
		JetsPassing passing = Add<JetsPassing>("JetsPassing");
		passing.Jet = jet.gameObject;
		passing.JetScript = jet;
		StartExploding exploding = Add<StartExploding>("StartExploding");
		exploding.NumberOfExplosionPoints = 3;
		exploding.TypeOfExplosions = new[] { explosion };
		for (int i = 1; i <= 3; i++)
			Add<Transform>("ExplosionPoint_" + i, -30 * i, 0, -30);

		Add<LevelInfo>("LevelInfo", 0, 40, 20);
		Add<InformPlayerAboutTheLevel>("InformPlayerAboutTheLevel");
		GUITexture joystick = Add<GUITexture>("JoyStick");
		// The inset covers 20..140 on both axes, so a tap at (50, 50) hits it and one at (150, 50)
		// misses.
		joystick.pixelInset = new Rect(20, 20, 120, 120);
		SprintTouchGesture gesture = joystick.gameObject.AddComponent<SprintTouchGesture>();
		gesture.JoyStickTexture = joystick;
		gesture.sprint = sprint;
		// Level1 ends here; the targets and the second door are built only in Level2.
		if (second == 0)
			return;
		GameObject targets = new GameObject("Targets");
		for (int i = 1; i <= 3; i++)
			Add<target>("Target" + i, 10 * i, 0, 40).transform.parent = targets.transform;
		TargetsDown down = Add<TargetsDown>("TargetsDown");
		down.Targets_ParentGameObject = targets;
		down.Door2OpenScript = Add<Level2_Door2_Open>("Door2", -20, 0, 40);
		Clip(down.Door2OpenScript.gameObject, "level2_door2_open", 1);
		down.Door2OpenInfoBillboard = new GameObject("Door2InfoBillboard");
	}

	static GameObject Crate(string name)
	{
		PlayCollideSound crate = Add<PlayCollideSound>(name);
		crate.gameObject.AddComponent<Rigidbody>();
		crate.AudSource = crate.gameObject.AddComponent<AudioSource>();
		return crate.gameObject;
	}

	static void Run(int frames)
	{
		// Stops early if a frame has quit the game.
		for (int i = 0; i < frames && !Host.quit; i++)
			Host.Frame();
	}

	static float Number(string text)
	{
		// The invariant culture parses "0.5" the same on any locale. Bad text throws
		// FormatException, which Command reports as an unknown command.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>One command of the player's; an input lasts one frame, and two more show what it did.</summary>
	public static void Command(string line)
	{
		// Splits on single spaces; rest rejoins every word after the verb, so names containing
		// spaces still match. An empty line gives the verb "", which reaches the default case.
		string[] words = line.Trim().Split(' ');
		string verb = words[0], rest = string.Join(" ", words.Skip(1));
		GameObject named = GameObject.Find(rest), player = GameObject.Find("Player");
		// && binds tighter than ||. For shoot with no such object, the first clause is already
		// true, so named.GetComponent is never reached on null.
		if (new[] { "goto", "shoot", "hit", "press" }.Contains(verb) && named == null
			|| verb == "goto" && player == null || verb == "shoot" && named.GetComponent<target>() == null)
		{
			Console.WriteLine("Nothing here named " + rest + " for " + verb + ".");
			return;
		}
		try
		{
			if (!Do(verb, words, rest, named, player))
				return;
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("Unknown command: " + line);
			return;
		}
		// wait has already run its own frames.
		if (verb != "wait")
			Run(3);
		Show();
	}

	/// <summary>Gives false for a command that shows nothing new.</summary>
	static bool Do(string verb, string[] words, string rest, GameObject named, GameObject player)
	{
		switch (verb)
		{
			// Seconds become frames: 0.5 / 0.02 gives 25. Math.Round rounds halves to even, so
			// 0.03 gives 1.5, which rounds to 2 frames, and 0.01 gives 0.5, which rounds to 0.
			case "wait": Run((int)Math.Round(Number(rest) / Host.FrameStep)); break;
			// The button whose text matches fires on the next frame; the host clears pressed after
			// it.
			case "click": Host.pressed = rest; break;
			// Only "key escape" is known; any other key falls to default.
			case "key" when rest == "escape": Host.keys.Add(KeyCode.Escape); break;
			case "slide": Host.slider = Number(rest); break;
			case "goto": player.transform.position = named.transform.position; break;
			case "tilt": Host.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])); break;
			case "tap":
			case "drag":
				// A tap begins a touch and a drag moves one. Either way, the single touch lasts
				// the next frame only.
				Host.touches = new[] { new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = verb == "tap" ? TouchPhase.Began : TouchPhase.Moved } };
				break;
			case "shoot": named.GetComponent<target>().dead = true; break;
			// Every behaviour on the object gets OnCollisionEnter with an empty Collision.
			case "hit": Host.Message(named, "OnCollisionEnter", new Collision()); break;
			case "press": Host.Message(named, "OnMouseDown"); break;
			// int.Parse throws FormatException on a value that is not a whole number.
			case "pref": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
			case "list":
				// Lists active objects only, so templates and inactive crates don't appear. It
				// returns false, so no frames run and no screen prints.
				foreach (GameObject g in Host.Objects())
				{
					Animation clip = g.GetComponent<Animation>();
					Rigidbody body = g.rigidbody;
					Console.WriteLine(g.name + " at " + g.transform.position + (clip != null && clip.playing != null ? ", playing " + clip.playing : "") + (body != null ? ", force " + body.force : ""));
				}
				return false;
			default:
				throw new FormatException();
		}
		return true;
	}

	static void Show()
	{
		if (Host.Screen == shown)
			return;
		shown = Host.Screen;
		Console.WriteLine("----- screen -----\n" + shown + "\n------------------");
	}
}
