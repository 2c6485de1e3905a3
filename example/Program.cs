/*
 * Drives the game from console lines: Start points Engine.loadLevel at Load, clears the engine and
 * builds Main, then Main passes each line to Run until input ends. Run reads a command word and
 * acts through simulated touches, keyboard text or direct GameManager calls, then advances time.
 * Load rebuilds a scene with the Make, Add, Image and Button helpers, filling each script's
 * fields. Touches reach the game only through Input.touches, which Step sets for one frame and
 * each TouchController reads in Update.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: lays out the scenes "Main" and "Game" as their scene files and the
/// inspector would, with blank sprites, and turns typed commands into taps, swipes and keyboard
/// text. Each command is followed by a second of frames.
/// </summary>
public static class Program
{
	/// <summary>
	/// Sixty frames a second: "wait 0.5" runs 30 frames, and the second after each command runs 60.
	/// </summary>
	const float frame = 1f / 60;

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		// This must be set before any scene asks for a level, because Engine.Frame calls loadLevel
		// at the end of the frame where Application.LoadLevel was called.
		Engine.loadLevel = Load;
		// Clear drops objects, coroutines, any pending level and touches, so calling Start again
		// gives a fresh Main scene.
		Engine.Clear();
		Load("Main");
	}

	static void Load(string level)
	{
		Console.WriteLine("Level " + level);
		// Any name other than "Main" builds the Game scene.
		if (level == "Main")
			BuildMain();
		else
			BuildGame();
	}

	public static void Run(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Trim().Split(' ');
		// rest is everything after the first word: for "crash 12.5 3" it is "12.5 3", and words
		// holds "crash", "12.5" and "3". An empty line gives one empty word and reaches "unknown
		// command".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "tap":
				Tap(rest);
				break;
			case "swipe":
				// The swipe starts at screen (400, 60) and ends 100 pixels left or right, about
				// 2.08 world units at 48 pixels a unit; any word but "left" swipes right.
				Touch(new Vector2(400, 60), new Vector2(rest == "left" ? 300 : 500, 60));
				break;
			case "type":
				// With no keyboard opened yet, "type" does nothing, though the second of frames
				// still runs.
				if (TouchScreenKeyboard.opened != null)
					TouchScreenKeyboard.opened.text = rest;
				break;
			case "wait":
				// The second at the end of Run comes on top, so "wait 2" advances 180 frames.
				Frames(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "crash":
				// This skips play: score and coins are set directly, the dead camera is shown,
				// then UpdateDead runs.
				GameManager.instance.currentScore = float.Parse(words[1], CultureInfo.InvariantCulture);
				GameManager.instance.currentCoins = int.Parse(words[2]);
				GameManager.instance.deadCamera.Show();
				GameManager.instance.UpdateDead();
				break;
			case "show":
				// The ternary takes the whole && as its else branch: with no name every root tree
				// is printed, and with a name every active object of that name is printed with its
				// children.
				foreach (GameObject go in Engine.objects.ToArray())
					if (rest == string.Empty ? go.transform.parent == null : go.name == rest && go.activeInHierarchy)
						Print(go.transform, string.Empty);
				// GUI.labels is cleared before each OnGUI pass, so this shows only what the last
				// frame drew.
				foreach (string label in GUI.labels)
					Console.WriteLine("log viewer: " + label);
				break;
			default:
				Console.WriteLine("unknown command");
				break;
		}
		// Even unknown commands advance time, so waiting coroutines such as the achievement
		// popup's still progress.
		Frames(1);
	}

	static void Frames(float seconds)
	{
		// Math.Round rounds halves to even, so 0.005 seconds (0.3 frames) runs no frame and 0.01
		// seconds (0.6 frames) runs one.
		for (int i = 0; i < Math.Round(seconds / frame); i++)
			Engine.Frame(frame);
	}

	/// <summary>
	/// Touches down where the object shows on an enabled camera's screen.
	/// </summary>
	static void Tap(string name)
	{
		// If no object has this name, every camera is skipped and the "not on screen" message
		// prints.
		GameObject target = GameObject.Find(name);
		foreach (GameObject go in Engine.objects.ToArray())
		{
			Camera cam = go.GetComponent<Camera>();
			if (target == null || cam == null || !cam.enabled || !go.activeInHierarchy)
				continue;
			// Cameras are tried in Engine.objects order. Example: GUI Camera at (100, 0, -10) and
			// Start at (100, 0, 0) give screen (400, 240) with z 10, which is inside the bounds; a
			// z below 0 means the object is behind the camera.
			Vector3 p = cam.WorldToScreenPoint(target.transform.position);
			if (p.x >= 0 && p.x <= Camera.width && p.y >= 0 && p.y <= Camera.height && p.z >= 0)
			{
				// The touch goes to Input.touches, so every TouchController casts it from its own
				// camera, not only the camera found here.
				Touch(p, p);
				return;
			}
		}
		Console.WriteLine(name + " is not on screen");
	}

	static void Touch(Vector2 from, Vector2 to)
	{
		// Each phase gets its own frame; TouchController acts only on Ended.
		Step(from, TouchPhase.Began);
		Step(to, TouchPhase.Moved);
		Step(to, TouchPhase.Ended);
		// Without clearing, later frames would see the Ended touch again and send OnTouchUp again.
		Input.touches = new Touch[0];
	}

	static void Step(Vector2 at, TouchPhase phase)
	{
		// Exactly one touch exists in any frame.
		Input.touches = new[] { new Touch { position = at, phase = phase } };
		Engine.Frame(frame);
	}

	static void Print(Transform t, string indent)
	{
		GameObject go = t.gameObject;
		Renderer renderer = go.GetComponent<Renderer>();
		// An inactive object or a disabled renderer hides its whole subtree, since the children
		// are never visited.
		if (!go.activeSelf || (renderer != null && !renderer.enabled))
			return;
		string line = indent + go.name;
		TextMesh text = go.GetComponent<TextMesh>();
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		CameraFade fade = go.GetComponent<CameraFade>();
		if (text != null)
			line += " \"" + text.text + "\"";
		if (sprite != null)
			line += " [" + (sprite.sprite != null ? sprite.sprite.name : "no sprite") + " " + sprite.color + "]";
		if (fade != null)
			line += " overlay " + fade.color;
		Console.WriteLine(line);
		foreach (Transform child in t)
			Print(child, indent + "  ");
	}

	static GameObject Make(string name, Transform parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		// x and y are local to the parent; for root objects they are world coordinates.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Add<T>(string name, Transform parent, float x, float y) where T : Component
	{
		return Make(name, parent, x, y).AddComponent<T>();
	}

	static Sprite Blank(string name)
	{
		// The sprite keeps the default 1 by 1 size, and its name is what Print shows.
		return new Sprite { name = name };
	}

	static SpriteRenderer Image(string name, Transform parent, float x, float y)
	{
		SpriteRenderer image = Add<SpriteRenderer>(name, parent, x, y);
		image.sprite = Blank(name);
		return image;
	}

	static T Button<T>(string name, Transform parent, float x, float y) where T : Component
	{
		GameObject go = Image(name, parent, x, y).gameObject;
		// The default 1 by 1 box is what Physics.Raycast tests, so the touch has to land within
		// half a unit of the object's centre.
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	static TextMesh Text(string name, Transform parent, float x, float y, string text)
	{
		TextMesh mesh = Add<TextMesh>(name, parent, x, y);
		mesh.text = text;
		return mesh;
	}

	static Camera Cam(string name, Transform parent, float x, float y)
	{
		Camera cam = Add<Camera>(name, parent, x, y);
		// At z -10, content at z 0 lies in front: WorldToScreenPoint gives it z 10, and the ray
		// from the camera reaches it.
		cam.transform.localPosition = new Vector3(x, y, -10);
		return cam;
	}

	/// <summary>
	/// A GUI panel: its camera waits above the content at x and slides down onto it, blocking the
	/// GUI below while it shows.
	/// </summary>
	static MoveSmoothBetween Panel(string name, float x, TouchController below)
	{
		// At y 20 the camera's centre is 960 pixels from content at y 0, so nothing there shows
		// until it moves to position2.
		MoveSmoothBetween move = Cam(name, null, x, 20).gameObject.AddComponent<MoveSmoothBetween>();
		move.position1 = new Vector3(x, 20, -10);
		move.position2 = new Vector3(x, 0, -10);
		move.guiCamera = below;
		// The panel's own TouchController lets buttons on the panel receive taps.
		move.gameObject.AddComponent<TouchController>();
		return move;
	}

	static SpriteRenderer Control(string name, float x, ControlHandler handler)
	{
		// Controls sit at handler offsets -2, 0 and 2, which puts them at world x 198, 200 and
		// 202.
		ControlButton button = Button<ControlButton>(name, handler.transform, x, 0);
		button.handler = handler;
		button.buttonName = name;
		return button.GetComponent<SpriteRenderer>();
	}

	static void BuildMain()
	{
		// The GUI camera is centred on x 100. The buttons at y -3 land at screen y 96, and More
		// Games at x 98 lands at screen x 304.
		TouchController gui = Cam("GUI Camera", null, 100, 0).gameObject.AddComponent<TouchController>();
		MoveSmoothBetween controls = Panel("Control Camera", 200, gui);
		ButtonStart start = Button<ButtonStart>("Start", null, 100, 0);
		start.controlCamera = controls;
		start.loadCamera = Cam("Load Camera", null, 100, 0).gameObject;
		ControlHandler handler = Add<ControlHandler>("Controls", null, 200, 0);
		handler.selectColor = Color.yellow;
		handler.tilt = Control("Gyros", -2, handler);
		handler.touch = Control("Touch", 0, handler);
		handler.swipe = Control("Swipe", 2, handler);
		// OK sits at world (200, -2), under the control panel rather than the GUI camera.
		start.okButton = Button<ButtonControlOk>("OK", handler.transform, 0, -2);
		start.okButton.controlCamera = controls;
		Button<ButtonMoreGames>("More Games", null, 98, -3);
		Button<FacebookButton>("Facebook", null, 100, -3);

		MoveSmoothBetween board = Panel("Leaderboard Camera", 300, gui);
		Button<ShowCamera>("Leaderboard", null, 102, -3).targetCamera = board;
		// Clear destroys everything on a load, so each scene adds its own dreamlo object.
		Add<dreamloLeaderBoard>("dreamlo", null, 0, 0);
		LeaderboardManager leaders = Add<LeaderboardManager>("Leaderboard Panel", null, 300, 0);
		Button<HideCamera>("Back", leaders.transform, 6, -4).targetCamera = board;
		leaders.header = Text("Header", leaders.transform, 0, 4, string.Empty);
		// Rows are 0.6 apart: row 0 is at y 3 and row 9 at y -2.4, above "You" at -3.5 and the
		// player row at -4.
		for (int i = 0; i < 10; i++)
		{
			leaders.playerNames[i] = Text("Name " + i, leaders.transform, -2, 3 - i * 0.6f, string.Empty);
			leaders.playerScores[i] = Text("Score " + i, leaders.transform, 2, 3 - i * 0.6f, string.Empty);
		}
		leaders.you = Text("You", leaders.transform, 0, -3.5f, "YOU");
		leaders.playerName = Text("Player Name", leaders.transform, -2, -4, string.Empty);
		leaders.playerScore = Text("Player Score", leaders.transform, 2, -4, string.Empty);

		GameObject log = new GameObject("Log Viewer");
		// Reporter starts listening for log messages in Awake and stops once it has been
		// destroyed.
		log.AddComponent<Reporter>();
		log.AddComponent<ReporterGUI>();
	}

	static GameObject Prefab(string name, GameObject prefabs, string tag)
	{
		// Under the inactive root, activeInHierarchy is false, so Engine.Frame runs none of these
		// scripts and Raycast ignores their colliders.
		GameObject go = Make(name, prefabs.transform, 0, 0);
		go.tag = tag;
		return go;
	}

	static Extra Accessory(string key, int speed, int health, int boost, bool coinMulti, int cost)
	{
		// The description sprite is named after the key with " info" added.
		return new Extra { keyName = key, icon = Blank(key), description = Blank(key + " info"), extraSpeed = speed, extraHealth = health, extraBoost = boost, coinMulti = coinMulti, cost = cost };
	}

	static StatBar Bar(string name, Transform parent, float y, GameObject piece)
	{
		StatBar bar = Add<StatBar>(name, parent, -7, y);
		bar.barPiece = piece;
		bar.extraCol = new Color(0.153f, 0.792f, 0.137f);
		return bar;
	}

	static void BuildGame()
	{
		// Prefabs are not in a scene: they wait under an inactive root.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		GameObject buoy = Prefab("Buoy", prefabs, "Buoy");
		buoy.AddComponent<BuoyHandler>();
		GameObject piece = Image("Bar Piece", prefabs.transform, 0, 0).gameObject;
		GameObject[] players = new GameObject[3];
		for (int i = 0; i < players.Length; i++)
		{
			// All three boats are tagged "Player"; Engine.Frame moves each Rigidbody by its
			// velocity once a copy is active.
			players[i] = Prefab("Player Boat " + i, prefabs, "Player");
			players[i].AddComponent<Rigidbody>();
			players[i].AddComponent<Floater>();
			players[i].AddComponent<WorldSpawner>().buoy = buoy;
		}

		GameManager manager = Add<GameManager>("GameManager", null, 0, 0);
		SoundManager sound = Add<SoundManager>("SoundManager", null, 0, 0);
		sound.gameObject.AddComponent<AudioSource>();
		sound.clips = new[] { new AudioClip { name = "GameMusic" } };
		AchievementChecker achievements = Add<AchievementChecker>("Achievements", null, 0, 0);
		// These keys are PlayerPrefs flags that AchievementChecker reads.
		achievements.keys = new[] { "Unlocker", "Leaderboards" };
		achievements.popup = Text("Achievement", null, 400, 0, "ACHIEVEMENT UNLOCKED").gameObject;
		// The popup starts hidden; AchievementChecker.Show turns it on for showTime seconds.
		achievements.popup.SetActive(false);
		Add<dreamloLeaderBoard>("dreamlo", null, 0, 0);

		// Boat select: the camera moves along the boats, its GUI with it.
		GameObject select = new GameObject("Boat Select");
		manager.boatSelect = select;
		// The camera sits at (0, 2.65, -10); boats 5 units apart at y 0 show at screen y 112.8.
		Camera selectCamera = Cam("Select Camera", select.transform, 0, 2.65f);
		SwipeSimpleSelect swipe = selectCamera.gameObject.AddComponent<SwipeSimpleSelect>();
		TouchController selectTouch = selectCamera.gameObject.AddComponent<TouchController>();
		manager.selectSwipe = swipe;
		// Rows are boats and columns are speed, health, boost and cost: boat 0 is free and boat 2
		// costs 250.
		int[,] stats = { { 2, 3, 2, 0 }, { 3, 3, 3, 100 }, { 4, 4, 3, 250 } };
		swipe.boats = new GameObject[3];
		for (int i = 0; i < swipe.boats.Length; i++)
		{
			swipe.boats[i] = Make("Boat " + i, select.transform, i * 5, 0);
			swipe.boats[i].AddComponent<Rotate>();
			StatBarInfo info = swipe.boats[i].AddComponent<StatBarInfo>();
			info.speed = stats[i, 0];
			info.health = stats[i, 1];
			info.boost = stats[i, 2];
			info.cost = stats[i, 3];
		}
		// Offsets are from the camera: the arrows at ±7 show at screen x 64 and 736.
		Transform gui = selectCamera.transform;
		swipe.leftArrow = Image("Left Arrow", gui, -7, 0).gameObject;
		swipe.rightArrow = Image("Right Arrow", gui, 7, 0).gameObject;
		swipe.lockGUI = Image("Lock", gui, 0, 1).gameObject;
		swipe.goButton = Button<ButtonGo>("Go", gui, 6, -4);
		swipe.goButton.goButton = Blank("go");
		swipe.goButton.buyButton = Blank("buy");
		swipe.goButton.playerBoats = players;
		swipe.goButton.selectScript = swipe;
		swipe.speedBar = Bar("Speed Bar", gui, 4, piece);
		swipe.healthBar = Bar("Health Bar", gui, 3.4f, piece);
		swipe.boostBar = Bar("Boost Bar", gui, 2.8f, piece);
		swipe.boatName = Text("Boat Name", gui, 0, 4, string.Empty).gameObject.AddComponent<BoatNames>();
		swipe.boatName.names = new[] { "SPRAY", "STORM", "THUNDER" };
		// One TextMesh is shared by the swipe script and the manager.
		swipe.totalCoins = manager.coinsTotalText = Text("Total Coins", gui, 5, 4.5f, string.Empty);
		Image("Coin Icon", gui, 0, 4.5f).gameObject.AddComponent<TotalCoinPosition>().textAlign = swipe.totalCoins;
		swipe.boatCost = Text("Boat Cost", gui, 0, -2, string.Empty);
		swipe.boatCoin = Image("Boat Coin", gui, 1, -2).gameObject;
		ExtraButton accessories = Button<ExtraButton>("Accessories", gui, -6, -4);
		SpriteRenderer equipped = Image("Equipped", gui, -4, -4);
		Add<Loader>("Loader", null, 0, 0).selectGuiCamera = selectTouch;

		MoveSmoothBetween extrasCamera = Panel("Extras Camera", 200, selectTouch);
		accessories.accesoiresCamera = extrasCamera;
		SpriteRenderer panel = Image("Extras Panel", null, 200, 1);
		// The panel sprite is 6 by 6, so its renderer bounds are 6 by 6 at scale 1.
		panel.sprite.size = new Vector3(6, 6, 0);
		ExtrasManager extras = panel.gameObject.AddComponent<ExtrasManager>();
		// LayerMask.NameToLayer maps "UI" to index 5.
		extras.touchLayer = "UI";
		extras.smallImage = equipped;
		// Turbo adds speed 2 and boost 1 for 50; Armor adds health 2 for 80; Magnet sets the coin
		// multiplier for 120.
		extras.extras = new[] { Accessory("Turbo", 2, 0, 1, false, 50), Accessory("Armor", 0, 2, 0, false, 80), Accessory("Magnet", 0, 0, 0, true, 120) };
		extras.buyButton = Button<ExtraBuyButton>("Buy", panel.transform, 5, -4);
		extras.buyButton.manager = extras;
		extras.buyButton.buyImage = Blank("buy");
		extras.buyButton.equipeImage = Blank("equip");
		Button<HideCamera>("Back", panel.transform, -5, -5).targetCamera = extrasCamera;

		GameObject level = new GameObject("Level");
		manager.mainLevel = level;
		Add<TrackManager>("Track", level.transform, 0, 0).trackPiece = Prefab("Track Piece", prefabs, "TrackPiece");
		manager.waterPlane = Add<UVScroller>("Water", level.transform, 0, -0.5f);
		// UVScroller writes to its Renderer's material, so the Water object needs one.
		manager.waterPlane.gameObject.AddComponent<Renderer>();
		manager.waterPlaneSame = Add<StaticFollowZ>("Water Edge", level.transform, 0, -0.6f);
		manager.mainCamera = Cam("Main Camera", null, 0, 4.9f);
		// The main camera is moved to z -4 after Cam placed it at -10.
		manager.mainCamera.transform.localPosition = new Vector3(0, 4.9f, -4);
		manager.mainCameraFollow = manager.mainCamera.gameObject.AddComponent<CameraFollow>();
		manager.wheather = Add<WheatherHandler>("Weather", level.transform, 0, 0);
		manager.wheather.wheathers = new[] { Make("Sun", manager.wheather.transform, 0, 0), Make("Rain", manager.wheather.transform, 0, 0), Make("Fog", manager.wheather.transform, 0, 0) };
		manager.jumpBonus = Image("Jump Bonus", level.transform, 0, 1).gameObject;
		// The HUD camera sits at x 100, so Score at x 96 shows at screen (208, 432) and Speed at x
		// 104 at (592, 432).
		TouchController hud = Cam("HUD Camera", level.transform, 100, 0).gameObject.AddComponent<TouchController>();
		Text("Score", level.transform, 96, 4, string.Empty).gameObject.AddComponent<ScoreShower>();
		Text("Speed", level.transform, 104, 4, string.Empty).gameObject.AddComponent<SpeedShower>();
		manager.boostButton = Button<ButtonBoost>("Boost", level.transform, 104, -3);

		manager.deadCamera = Panel("Dead Camera", 300, hud);
		Transform over = Make("Game Over", null, 300, 0).transform;
		manager.deadScore = Text("Dead Score", over, 0, 3, string.Empty);
		manager.deadCoins = Text("Dead Coins", over, 0, 2, string.Empty);
		manager.deadTotalCoins = Text("Dead Total Coins", over, 0, 1, string.Empty);
		RetryButton retry = Button<RetryButton>("Retry", over, -3, -3);
		retry.deadCamera = manager.deadCamera;
		SelectButton back = Button<SelectButton>("Select", over, 0, -3);
		back.deadCamera = manager.deadCamera;
		back.retry = retry;
		Button<HomeButton>("Home", over, 3, -3);
		TextMesh nameField = Text("Name", over, -2, -1, "NAME");
		// The name field has no sprite, only a collider, so taps on it reach ChangeName.
		nameField.gameObject.AddComponent<BoxCollider>();
		nameField.gameObject.AddComponent<ChangeName>().innerText = nameField;
		SubmitButton submit = Button<SubmitButton>("Submit", over, 2, -1);
		submit.playerName = nameField;
		manager.submitButton = submit.gameObject;
	}
}
