// The engine's part for the game's scripts: builds each scene that they load from objects carrying
// the real scripts, then plays frames from typed commands, one a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Runs commands until a command or a script sets Engine.quit, or until input ends.
	/// </summary>
	static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
		// At end of input this still saves PlayerPrefs through Application.Quit, but it skips the
		// call when Quit already ran.
		if (!Engine.quit) Application.Quit();
	}

	/// <summary>
	/// Registers the scenes, points CrazyData.URL at the game server (GAME_SERVER_URL, else the
	/// stand-in started here), creates the object with the ads and analytics, and loads HomeScreen
	/// with its first frame.
	/// </summary>
	public static void Start()
	{
		// The environment variable wins when it is set, and only otherwise does a local server
		// start. The URL is set before any scene loads.
		CrazyData.URL = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? new GameServer().Start();
		Console.WriteLine("Game server " + CrazyData.URL);
		// Engine.Frame calls these builders when a name given to Application.LoadLevel comes due
		// at a frame's end; a name missing here is only reported.
		Engine.scenes["HomeScreen"] = HomeScreen;
		Engine.scenes["LevelSelector"] = LevelSelector;
		Engine.scenes["TutorialScreen"] = TutorialScreen;
		Engine.scenes["Credits"] = Credits;
		Engine.scenes["CrazyHexagon"] = CrazyHexagon;
		// Services exists before the first load, so that load destroys it unless a script marks it
		// kept with DontDestroyOnLoad.
		Make("Services", typeof(AdsMob), typeof(FlurryUpdate1));
		// LoadLevel only sets Engine.nextScene, so this Step runs one frame, builds HomeScreen at
		// its end, then starts that scene with a second frame.
		Application.LoadLevel("HomeScreen");
		Step();
	}

	public static void Command(string line)
	{
		// The line splits at most once, so a name with spaces such as "Main Camera" stays whole.
		// An empty line falls to the unknown-command case.
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0]) {
		case "click":
			Click(arg);
			break;
		case "key":
			// A key lasts one frame. Names are compared as GetKeyDown(KeyCode) lowercases them, so
			// "key space" matches KeyCode.Space.
			Input.keys.Add(arg);
			Step();
			break;
		case "touch":
			Touch touch = new Touch();
			// For example, "touch 640" touches (640, 360) with the 720-pixel screen height, in
			// phase Began by default. A non-number throws FormatException.
			touch.position = new Vector2(float.Parse(arg, CultureInfo.InvariantCulture), Screen.height / 2f);
			Input.touches.Add(touch);
			Step();
			// Touch is a struct, so the earlier touch stays Began; this changed copy gives a
			// release frame after the press frame.
			touch.phase = TouchPhase.Ended;
			Input.touches.Add(touch);
			Step();
			break;
		case "frames":
			// A count of zero or less runs nothing. A scene loaded during these frames is started
			// by the next one, not by a second frame as in Step.
			for (int i = int.Parse(arg); i > 0 && !Engine.quit; i--) Engine.Frame();
			break;
		case "show":
			Show();
			break;
		case "quit":
			Application.Quit();
			break;
		default:
			Console.WriteLine("Unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// One frame, and where it loads a scene, the new scene's first frame too.
	/// </summary>
	static void Step()
	{
		// Frame returns true when it built a new scene; the second frame runs that scene's Start,
		// so the state after a command belongs to the new scene.
		if (Engine.Frame()) Engine.Frame();
	}

	/// <summary>
	/// NGUI's click on the active object of that name, else the on-screen GUI button with that text.
	/// </summary>
	static void Click(string name)
	{
		// An active object with this name wins over a GUI button with the same text.
		GameObject button = GameObject.Find(name);
		if (button != null) {
			button.SendMessage("OnClick");
			Step();
		}
		else if (GUI.drawn.Contains("button: " + name)) {
			GUI.clicked = name;
			Step();
		}
		else
			Console.WriteLine("Nothing named " + name + " to click");
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.scene);
		foreach (GameObject g in Engine.objects) {
			UISprite sprite = g.GetComponent<UISprite>();
			// Sprites print even when hidden; everything below prints only for active objects.
			if (sprite != null) Console.WriteLine("sprite " + g.name + (sprite.enabled && g.activeInHierarchy ? ": shown" : ": hidden"));
			if (!g.activeInHierarchy) continue;
			UILabel label = g.GetComponent<UILabel>();
			if (label != null) Console.WriteLine("label " + g.name + ": " + label.text);
			if (g.GetComponent<CrazyGUICallbacks>() != null) Console.WriteLine("button " + g.name);
			AudioSource audio = g.GetComponent<AudioSource>();
			if (audio != null && audio.enabled) Console.WriteLine("playing " + g.name);
			Light light = g.GetComponent<Light>();
			if (light != null) Console.WriteLine("light " + light.color);
		}
		foreach (string drawn in GUI.drawn) Console.WriteLine("gui " + drawn);
	}

	/// <summary>
	/// The new object joins Engine.objects with its Transform first, then these components in
	/// order; GetComponent returns the first match.
	/// </summary>
	static GameObject Make(string name, params Type[] components)
	{
		GameObject g = new GameObject(name);
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>
	/// An object outside the scene, that only its clones join.
	/// </summary>
	static Transform Template(string name, params Type[] components)
	{
		GameObject g = Make(name, components);
		// Outside Engine.objects, frames never run its behaviours and Find cannot see it, yet its
		// Instantiate clones join, since each new GameObject adds itself.
		Engine.objects.Remove(g);
		return g.transform;
	}

	static UILabel Label(string name, string text)
	{
		UILabel label = Make(name, typeof(UILabel)).GetComponent<UILabel>();
		label.text = text;
		return label;
	}

	static CrazyGUICallbacks[] Buttons(params string[] names)
	{
		CrazyGUICallbacks[] buttons = new CrazyGUICallbacks[names.Length];
		for (int i = 0; i < names.Length; i++) buttons[i] = Make(names[i], typeof(CrazyGUICallbacks)).GetComponent<CrazyGUICallbacks>();
		return buttons;
	}

	static void HomeScreen()
	{
		Buttons("playButton", "tutorialButton", "creditsButton", "leaderboardButton", "exit");
		Make("background", typeof(BackroundImageSize), typeof(MoveHexagon));
	}

	static void LevelSelector()
	{
		Make("levelHexagon", typeof(RotatingGUIHex));
		Label("levelLabel", "Crazy");
		Label("lastLabel", string.Empty);
		Label("bestLabel", string.Empty);
		Label("startLabel", "Play");
		Make("lockIcon", typeof(UISprite));
		Buttons("nextButton", "prevButton", "startButton", "backButton");
	}

	static void TutorialScreen()
	{
		Make("tutorial", typeof(CrazyStart));
		NewTutorialScript tutorial = Make("instructions", typeof(NewTutorialScript)).GetComponent<NewTutorialScript>();
		tutorial.instructions = new GameObject[5];
		for (int i = 0; i < 5; i++) tutorial.instructions[i] = Make("instruction" + i, typeof(UISprite));
		CrazyGUICallbacks[] steps = Buttons("nextInstructionButton", "backInstructionButton", "goAgain", "menuButton");
		GameObject label = Label("lableForDown", "Next").gameObject;
		// Only the first three buttons get the links; menuButton gets none.
		for (int i = 0; i < 3; i++) {
			steps[i].nextInstruc = steps[0].gameObject;
			steps[i].backInstruc = steps[1].gameObject;
			steps[i].goAgai = steps[2].gameObject;
			steps[i].lableForDown = label;
		}
		// The back and goAgain buttons start inactive, so Click cannot find them until something
		// activates them.
		steps[1].gameObject.SetActive(false);
		steps[2].gameObject.SetActive(false);
		Make("Main Camera", typeof(PracticeCamera)).transform.position = new Vector3(0f, 0f, -10f);
	}

	static void Credits()
	{
		Buttons("backButton");
	}

	static void CrazyHexagon()
	{
		UILabel score = Label("Score", string.Empty);
		Label("lastLabel", string.Empty);
		Label("bestLabel", string.Empty);
		Make("ScoreCardNGUI", typeof(ScoreCardNGUI));
		GameObject camera = Make("Main Camera", typeof(MyCamera), typeof(ScoreCard), typeof(CheaterGUI), typeof(AudioSource), typeof(Score));
		camera.transform.position = new Vector3(0f, 0f, -10f);
		// Disabled, CheaterGUI gets no Start, Update or OnGUI from Engine.Frame.
		camera.GetComponent<CheaterGUI>().enabled = false;
		camera.GetComponent<Score>().ScoreLabel = score;
		ScoreCard card = camera.GetComponent<ScoreCard>();
		card.myScoreDisplay1 = score.gameObject;
		Make("MusicLevel2", typeof(MusicLevel2), typeof(AudioSource));
		Make("MusicLevel3", typeof(MusicLevel3), typeof(AudioSource));
		Make("Light", typeof(Light), typeof(LightColors));
		HexWithTriangles board = Make("HexWithTriangles", typeof(HexWithTriangles)).GetComponent<HexWithTriangles>();
		board.myHexagons = new Transform[] { Template("Hexagon0"), Template("Hexagon1"), Template("Hexagon2") };
		board.myTriangles = Template("ClearedRing", typeof(MoveTriangles));
		board.totalHex = Label("totalHex", string.Empty);
		CrazyGUICallbacks[] buttons = Buttons("retryButton", "TapToReTry1", "menuButton", "backButton1");
		// Five panels, myGUI1 to myGUI5. Each of the first four buttons is parented under the
		// panel of the same number, for example retryButton under myGUI1, so its activeInHierarchy
		// follows that panel.
		for (int i = 1; i <= 5; i++) {
			GameObject panel = Make("myGUI" + i);
			if (i <= 4) buttons[i - 1].transform.parent = panel.transform;
			// The card and the first two buttons each need public fields myGUI1 to myGUI5;
			// otherwise GetField returns null and the set throws.
			foreach (object o in new object[] { card, buttons[0], buttons[1] }) o.GetType().GetField("myGUI" + i).SetValue(o, panel);
		}
	}
}
