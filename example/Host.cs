// The example host: it plays Unity's part, building the persistent managers object and each scene that the game loads
// (blank placeholder textures, buttons where taps reach them), and turns commands on standard input into input and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Both textures are static, so every scene built in the run shares these two instances; every
	/// Tex gets blank, and the level pages get lockTexture as their locktex.
	/// </summary>
	static Texture blank = new Texture { name = "blank" }, lockTexture = new Texture { name = "lock" };
	/// <summary>
	/// Texts that Status reports, gathered from every scene built since the program began; being
	/// static, the list outlives scene loads, and Status prunes the entries that loads have
	/// destroyed.
	/// </summary>
	static List<Behaviour> labels = new List<Behaviour>();

	public static void Main(string[] args)
	{
		// With no argument the run starts in MainMenu, and the first status line is printed before
		// any command is read.
		Start(args.Length > 0 ? args[0] : "MainMenu");
		Console.WriteLine(Status());
		string line;
		// The loop ends when standard input closes, since ReadLine then gives null; blank lines
		// are skipped and print nothing.
		while ((line = Console.ReadLine()) != null)
			if (line.Trim() != "") Console.WriteLine(Do(line));
	}

	/// <summary>A fresh engine with the managers object, then the scene.</summary>
	public static void Start(string scene)
	{
		// Reset empties the world, prefs, clock, input and service states, so every Start begins
		// from the same state; it does not clear BuildScene, which the next line sets again.
		Engine.Reset();
		// Engine's Load calls Build with the level name after it has destroyed the old scene's
		// root objects that are not kept.
		Engine.BuildScene = Build;
		// The managers object is made before any scene; Load keeps a root object only when its
		// kept flag is set, and DontDestroyOnLoad is what sets it.
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<DontDestroy>();
		managers.AddComponent<AudioSource>();
		SoundController sound = managers.AddComponent<SoundController>();
		// GetComponent<AudioSource>() returns the first AudioSource, added above, because
		// components are searched in the order added; these two go only into the array.
		sound.audioSources = new[] { managers.AddComponent<AudioSource>(), managers.AddComponent<AudioSource>() };
		sound.clickSound = new AudioClip { name = "click", length = 0.2f };
		sound.BottleShoot = new AudioClip { name = "bottle shot", length = 0.5f };
		sound.SpclBottleShoot = new AudioClip { name = "special bottle shot", length = 0.5f };
		sound.GunShoot = new AudioClip { name = "gun shot", length = 0.3f };
		managers.AddComponent<gameConfigs>();
		managers.AddComponent<CBMessages>();
		managers.AddComponent<InAppPurchaseManager>();
		managers.AddComponent<GSConfig>();
		managers.AddComponent<PushNotificator>();
		managers.AddComponent<FBMainMenu>();
		// Engine.Frame builds a pending level at its end, so the first frame wakes and starts the
		// managers and then builds the scene, and the second frame wakes and starts the scene's
		// behaviours.
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>Carries out one command, lets one more frame pass, and tells what shows.</summary>
	public static string Do(string command)
	{
		// Do expects at least one word: w[0] on an empty split throws, and Main only passes lines
		// that are not blank.
		string[] w = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "tap":
				// Three words tap screen coordinates, as in tap 640 400; two words tap the centre
				// of the named object's GUITexture.
				if (w.Length > 2) Input.Tap(Number(w[1]), Number(w[2]));
				else
				{
					// Find sees only active objects, so a button on a hidden page or under an
					// inactive parent gives no button.
					GameObject button = GameObject.Find(w[1]);
					if (!button || button.GetComponent<GUITexture>() == null) return "no button " + w[1];
					Vector2 centre = button.GetComponent<GUITexture>().GetScreenRect().center;
					Input.Tap(centre.x, centre.y);
				}
				// The tap is seen only in this frame, because Frame clears the input at its end.
				Engine.Frame();
				break;
			case "drag":
				GameObject pad = GameObject.Find("touchpad");
				// Outside a level there is no touchpad, so the drag starts at the screen centre:
				// 640, 400 after Reset sets 1280 by 800.
				Vector2 from = pad ? pad.GetComponent<GUITexture>().GetScreenRect().center : new Vector2(Screen.width / 2, Screen.height / 2);
				Vector2 delta = new Vector2(Number(w[1]), Number(w[2]));
				Vector2 to = new Vector2(from.x + delta.x, from.y + delta.y);
				// Three frames make the gesture: Began at the start, Moved carrying the whole
				// delta, Ended at the end; drag 30 -10 from 640, 400 ends at 670, 390 with delta
				// 30, -10.
				Input.AddTouch(TouchPhase.Began, from, new Vector2(0, 0));
				Engine.Frame();
				Input.AddTouch(TouchPhase.Moved, to, delta);
				Engine.Frame();
				Input.AddTouch(TouchPhase.Ended, to, new Vector2(0, 0));
				Engine.Frame();
				break;
			case "key":
				// Key names match KeyCode members without regard to case, so key escape works; a
				// name that is not a member throws from Enum.Parse and leaves Do.
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				Engine.Frame();
				break;
			case "wait":
				// Engine.Run turns seconds into frames at 60 a second, rounded: wait 0.5 runs 30
				// frames, and the frame after the switch makes 31.
				Engine.Run(Number(w[1]));
				break;
			case "load":
				// A name that Build does not know is only logged, and by then the old scene's root
				// objects are already gone.
				Application.LoadLevel(w[1]);
				Engine.Frame();
				break;
			case "send":
				GameObject target = GameObject.Find(w[1]);
				if (!target) return "no object " + w[1];
				// The fourth word, if any, goes as the single argument; without it Call passes the
				// method's default parameter value, or null.
				target.SendMessage(w[2], w.Length > 3 ? w[3] : null);
				Engine.Frame();
				break;
			default:
				// An unknown command runs no frame and returns this message instead of a status
				// line.
				return "unknown command: " + command;
		}
		// Every command that gets this far has this extra frame after its own; a level loaded
		// during a command's frame is built at that frame's end, so this frame wakes and starts it
		// before Status reads the labels.
		Engine.Frame();
		return Status();
	}

	/// <summary>The scene's name and the text of each active label.</summary>
	public static string Status()
	{
		// A destroyed label converts to false through Object's bool operator, so the labels a
		// scene load killed are dropped here.
		labels.RemoveAll(l => !l);
		// Only labels active in the hierarchy are listed, in the order they were registered, as
		// name=text after the scene name; any entry that is not a GUIText is taken as a Text.
		return Application.loadedLevelName + ": " + string.Join(", ", labels.Where(l => l.gameObject.activeInHierarchy)
			.Select(l => l.name + "=" + (l is GUIText ? ((GUIText)l).text : ((Text)l).text)));
	}

	/// <summary>
	/// With the invariant culture the decimal point is always a dot, whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Build(string scene)
	{
		int level;
		// Names are tested in turn; any other name made of Level and an integer builds a shooting
		// level, so Level7 calls Level(7), while LevelX fails the parse and is only logged.
		if (scene == "MainMenu") MainMenu();
		else if (scene == "ThemeSelection") ThemeSelection();
		else if (scene == "LevelSelection1") LevelSelection1();
		else if (scene == "LevelSelection2") LevelSelection(true);
		else if (scene == "LevelSelection3") LevelSelection(false);
		else if (scene == "LevelComplete") LevelComplete();
		else if (scene == "LevelFailedd") LevelFailed();
		else if (scene.StartsWith("Level") && int.TryParse(scene.Substring(5), out level)) Level(level);
		else Debug.Log("No scene named " + scene);
	}

	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		// The parent is set before localPosition, so x, y, z are offsets from the parent, not from
		// the world origin.
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>A blank GUITexture whose lower left corner is at x, y in fractions of the screen.</summary>
	static GUITexture Tex(string name, GameObject parent, float x, float y, float width = 100, float height = 100)
	{
		// x and y become the local position, so a texture under a moved parent shifts with it:
		// under Pausepage at y 1, Resume's world position is 0.4, 1.6.
		GUITexture t = Obj(name, parent, x, y).AddComponent<GUITexture>();
		t.texture = blank;
		t.pixelInset = new Rect(0, 0, width, height);
		return t;
	}

	static GUIText Label(string name, GameObject parent, string text = "")
	{
		GUIText t = Obj(name, parent).AddComponent<GUIText>();
		t.text = text;
		labels.Add(t);
		return t;
	}

	/// <summary>Level buttons, ten a page, in rows from the top.</summary>
	static GUITexture[] Buttons(int count, int perRow, float left, float step, float top, params GameObject[] pages)
	{
		// Index i goes to page i / 10, column i % 10 % perRow and row i % 10 / perRow: with 20
		// buttons, 5 a row, left 0.1, step 0.16 and top 0.5, Button14 (i = 13) lands on the second
		// page at 0.58, 0.5 and Button8 (i = 7) on the first at 0.42, 0.3; pages needs one entry
		// for every ten buttons.
		GUITexture[] buttons = new GUITexture[count];
		for (int i = 0; i < count; i++)
			buttons[i] = Tex("Button" + (i + 1), pages[i / 10], left + step * (i % 10 % perRow), top - 0.2f * (i % 10 / perRow));
		return buttons;
	}

	static void MainMenu()
	{
		GameObject sounds = Obj("Sounds", null);
		Sounds toggle = sounds.AddComponent<Sounds>();
		toggle.Soundbg = Tex("Soundbg", sounds, 0.83f, 0.09f);
		toggle.SoundONdummy = Tex("SoundON", sounds, 0.85f, 0.1f);
		toggle.SoundOFFdummy = Tex("SoundOFF", sounds, 0.85f, 0.825f);
		Obj("JStore", null).AddComponent<JStore>();
		GameObject eye = Obj("Main Camera", null);
		// Tagged MainCamera so that Camera.main finds it; Engine.Frame casts a ray for a tap only
		// when there is a main camera.
		eye.tag = "MainCamera";
		eye.AddComponent<Camera>();
		// The Facebook button straight ahead of the camera: a tap at the screen's centre reaches it.
		GameObject facebook = Obj("FBButton", null, 0, 0, 5);
		// The tap's raycast hits this collider, and Frame then sends OnMouseDown to this object.
		facebook.AddComponent<Collider>();
		FBLoginButton button = facebook.AddComponent<FBLoginButton>();
		button.RefBtn = new GameObject[0];
		button.LoginText = Obj("FBLabel", facebook).AddComponent<Text>();
		button.LoginText.text = "Connect";
		// LoginText is a Text, not a GUIText, and Label does not add it, so it is added to the
		// list by hand for Status to show FBLabel.
		labels.Add(button.LoginText);
	}

	static void ThemeSelection()
	{
		GameObject root = Obj("ThemeSelection", null);
		ThemeSelection page = root.AddComponent<ThemeSelection>();
		page.BG = Tex("BG", root, 0, 0);
		page.Theme1 = Tex("Theme1", root, 0.1f, 0.7f);
		page.Theme2 = Tex("Theme2", root, 0.1f, 0.5f);
		page.Theme3 = Tex("Theme3", root, 0.1f, 0.3f);
		page.Back = Tex("Back", root, 0.1f, 0.1f);
	}

	static void LevelSelection1()
	{
		GameObject root = Obj("SelectLevel", null);
		SelectLevel page = root.AddComponent<SelectLevel>();
		page.locktex = lockTexture;
		page.BG = Tex("BG", root, 0, 0);
		page.loading = Tex("loading", root, 0, 0);
		page.loading.enabled = false;
		page.Back = Tex("Back", root, 0.02f, 0.85f);
		page.emptyboard = Tex("emptyboard", root, 0.08f, 0.2f);
		page.leftarrow = Tex("leftarrow", root, 0.85f, 0.85f);
		page.rightarrow = Tex("rightarrow", root, 0.92f, 0.85f);
		page.unlockall = Tex("unlockall", root, 0.4f, 0.05f);
		page.set1 = Obj("set1", root);
		page.set2 = Obj("set2", root);
		// Button1 to Button10 go under set1 and Button11 to Button20 under set2, with two rows of
		// five on each.
		page.T1Levels = Buttons(20, 5, 0.1f, 0.16f, 0.5f, page.set1, page.set2);
	}

	/// <summary>LevelSelection2 (SelectLevel1) or LevelSelection3 (SelectLevel2): eight buttons.</summary>
	static void LevelSelection(bool second)
	{
		GameObject root = Obj(second ? "SelectLevel1" : "SelectLevel2", null);
		// The two pages' classes have the same fields.
		dynamic page = second ? root.AddComponent<SelectLevel1>() : (Component)root.AddComponent<SelectLevel2>();
		page.locktex = lockTexture;
		page.BG = Tex("BG", root, 0, 0);
		page.Back = Tex("Back", root, 0.2f, 0.1f);
		page.loading = Tex("loading", root, 0, 0);
		page.loading.enabled = false;
		// Eight buttons, four to a row, all under root: Button6 (i = 5) sits at 0.26, 0.4.
		page.T1Levels = Buttons(8, 4, 0.02f, 0.24f, 0.6f, root);
	}

	static GameObject Prefab(string name)
	{
		GameObject g = Obj(name, null);
		// Being inactive, the object is never woken or started by Frame and cannot be found by
		// Find; Instantiate makes each copy active.
		g.SetActive(false);
		return g;
	}

	/// <summary>Six bullets for six targets in sixty seconds; the bottles stand 10 units away, 10 degrees apart.</summary>
	static void Level(int number)
	{
		string[] tags = { "bottleblue", "bottlered", "bottleGreen", "bottleYellow", "bottlePink", "Spclbottle", "Box" };
		// The popup comes first: Escape closes it before GameManager reads the same key.
		GameObject popup = Obj("PopUp1", null);
		SettingsNew settings = popup.AddComponent<SettingsNew>();
		// The same 1280 by 800 that Engine.Reset gives Screen.
		settings.ScreenWidth = 1280;
		settings.ScreenHeight = 800;
		settings.bg = Tex("popupbg", popup, 0, 0);
		settings.popbg = Tex("popbg", popup, 0.25f, 0.15f, 640, 500).gameObject;
		settings.close = Tex("close", popup, 0.45f, 0.2f, 120, 60);
		Label("objectivetargettext", popup, "Shoot 6 targets");
		Label("objectivebullettext", popup, "with 6 bullets");
		Label("objectivetimetext", popup, "in 60 seconds");

		// GameManager is created after the popup, and Update runs in creation order because
		// Engine.Live walks the object list in order.
		GameObject manager = Obj("GameManager", null);
		GameManager game = manager.AddComponent<GameManager>();
		game.levelno = number;
		game.Tgcount = game.btscount = 6;
		game.time = 60 * 60;
		// Forty entries, each 6, so any level number that indexes within 0 to 39 gets 6 bullets.
		game.bullets = Enumerable.Repeat(6, 40).ToArray();
		GameObject hud = Obj("HUD", manager);
		Tex("score-board", hud, 0, 0.85f);
		Tex("bullet-board", hud, 0.22f, 0.85f);
		Tex("bottle-board", hud, 0.44f, 0.83f);
		Tex("time-board", hud, 0.66f, 0.85f);
		Tex("Pausebutton", hud, 0.93f, 0.88f);
		Tex("shoot-button", hud, 0.78f, 0.05f);
		Tex("touchpad", hud, 0, 0);
		foreach (string name in new[] { "ScoreText", "TotalScoreText", "TargetText", "BulletText", "TimeText" }) Label(name, hud);
		Tex("transp", manager, 0, 0);
		GameObject pause = Obj("Pausepage", manager, 0, 1);
		Tex("Pausebg", pause, 0.29f, 0.1f);
		Tex("Resume", pause, 0.4f, 0.6f);
		Tex("Restart", pause, 0.4f, 0.4f);
		Tex("pausehome", pause, 0.4f, 0.2f);

		GameObject eye = Obj("Main Camera", null);
		eye.tag = "MainCamera";
		eye.AddComponent<Camera>();
		SmoothMouseLook look = eye.AddComponent<SmoothMouseLook>();
		Tex("dummy", null, 0.5f, 0.5f);
		// As a child of the camera, the gun follows the camera's position and rotation.
		look.gun = Obj("gun", eye, 0.3f, -0.3f, 0.5f);
		look.gun.AddComponent<Animation>();
		look.rocketPrefab = Prefab("Bullet");
		look.rocketPrefab.AddComponent<Rigidbody>();
		look.rocketPrefab.AddComponent<Collider>();
		// Instantiate copies these fields; the effect prefabs lie outside the bullet's hierarchy,
		// so each copy still points at the same inactive originals.
		Bullet bullet = look.rocketPrefab.AddComponent<Bullet>();
		bullet.particalsBlue = Prefab("BlueEffect");
		bullet.particalsRed = Prefab("RedEffect");
		bullet.particalsGreen = Prefab("GreenEffect");
		bullet.particalsYellow = Prefab("YellowEffect");
		bullet.particalsPink = Prefab("PinkEffect");
		bullet.particalsSpcl = Prefab("SpecialEffect");
		for (int i = 0; i < tags.Length; i++)
		{
			// Angles run from -20 to 40 degrees: bottleGreen (i = 2) stands straight ahead at 0,
			// 0, 10, and bottleblue (i = 0) at about -3.42, 0, 9.40.
			double yaw = (i - 2) * 10 * Math.PI / 180;
			GameObject target = Obj(tags[i], null, 10 * (float)Math.Sin(yaw), 0, 10 * (float)Math.Cos(yaw));
			target.tag = tags[i];
			target.AddComponent<Collider>();
		}
	}

	static void LevelComplete()
	{
		GameObject root = Obj("levelComplete", null);
		GameObject hud = Obj("HUD", root);
		levelComplete page = root.AddComponent<levelComplete>();
		page.HUD = hud;
		page.Bg = Tex("Bg", root, 0, 0);
		page.nextbtn = Tex("Next", hud, 0.6f, 0.2f);
		page.MoreGames = Tex("MoreGames", hud, 0.25f, 0.2f);
		page.HOMEbtn = Tex("Home", hud, 0.45f, 0.05f);
		// The score texts are labels, so Status shows them once this scene is built.
		page.scoretext = Label("ScoreText", root);
		page.Totalscoretext = Label("TotalScoreText", root);
	}

	static void LevelFailed()
	{
		GameObject root = Obj("levelfail", null);
		levelfail page = root.AddComponent<levelfail>();
		page.bg = Tex("bg", root, 0, 0);
		page.Retry = Tex("Retry", root, 0.3f, 0.2f);
		page.home = Tex("Home", root, 0.6f, 0.2f);
		page.scoretext = Label("ScoreText", root);
		page.Totalscoretext = Label("TotalScoreText", root);
	}
}
