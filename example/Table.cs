// The start: a console program that does Unity's part for the table. It builds one table holding
// the scripts of every job with their fields set, as a scene would, runs its first frame, then runs
// one command a line from standard input, each followed by one frame (README.md, "The start").
// Arguments KEY=VALUE are stored scores, given to PlayerPrefs.SetInt before the table is built.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the whole table in memory as a scene would, then drives it one frame at a time from text
/// commands. Main stores the given scores, calls Build, and runs a first frame so every script gets
/// Awake and then Start. After that it passes each input line to Command. Build wires the scripts
/// to the shared ListSystem, ScoreSystem and AreaSaverSystem objects and to prefab objects kept
/// under Prefabs. Command turns one line into a SendMessage, a touch or a wait, then runs one
/// frame, or for a wait as many frames as the time covers.
/// </summary>
public static class Table {
	/// <summary>
	/// One frame's time, so a wait of 2.5 seconds runs Math.Round(2.5 / Step) = 150 frames.
	/// </summary>
	const float Step = 1 / 60f;
	/// <summary>
	/// The ball, tagged Player; hit uses it when no second name is given, and enter and leave send
	/// its collider.
	/// </summary>
	static GameObject ball;
	/// <summary>
	/// Parent of every prefab; Prefab reads it, so Build sets it before its first Prefab call.
	/// </summary>
	static Transform prefabs;

	public static void Main (string[] args) {
		// Each argument is split at '=': a pair with no '=' throws IndexOutOfRangeException, a
		// value that is not an integer throws FormatException, and either leaves Main before the
		// table is built.
		foreach (string pair in args) {
			string[] keyValue = pair.Split ('=');
			PlayerPrefs.SetInt (keyValue[0], int.Parse (keyValue[1]));
		}
		Build ();
		// The first frame gives every script Awake, then Start, before any command is read.
		Engine.Frame (Step);
		// Reads until end of input, where ReadLine gives null; with an empty reader Main returns
		// right after the first frame.
		for (string line; (line = Console.ReadLine ()) != null;)
			Command (line);
	}

	static GameObject Make (string name, float x, float y, string tag = "Untagged") {
		// Every new GameObject adds itself to Engine.objects, so Find, show and the frame loop see
		// it at once; z is always 0.
		GameObject made = new GameObject (name) { tag = tag };
		made.transform.position = new Vector3 (x, y, 0);
		return made;
	}

	static T Add<T> (string name, float x, float y) where T : Component => Make (name, x, y).AddComponent<T> ();

	static AudioClip Clip (string name) => new AudioClip { name = name };

	/// <summary>
	/// The AudioSource's clip is named after the object plus Sound, e.g. PinballBumperSound, and
	/// the script reaches it through audio on the same object; the script is returned.
	/// </summary>
	static T Sounding<T> (string name, float x, float y) where T : Component {
		AudioSource speaker = Add<AudioSource> (name, x, y);
		speaker.clip = Clip (name + "Sound");
		return speaker.gameObject.AddComponent<T> ();
	}

	// A plain named object for the scripts to copy: no art.
	static GameObject Prefab (string name) {
		// Uses prefabs, so that field must be set first; a copy is named after the prefab plus
		// (Clone), e.g. Item(Clone).
		GameObject prefab = Make (name, 0, 10);
		prefab.transform.parent = prefabs;
		return prefab;
	}

	/// <summary>
	/// Sets the fields a scene would serialize; the scripts see these values because Awake and
	/// Start run only in the first frame, after Build returns.
	/// </summary>
	static void Build () {
		ball = Make ("Ball", 0, -3, "Player");
		ball.AddComponent<Rigidbody2D> ();
		// A 0.3 by 0.3 box around (0, -3), which a touch at pixel (240, 160) lands in.
		ball.AddComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);
		// Camera.main finds this object by its tag; with the default orthographicSize of 5 and an
		// 800 pixel high screen, a pixel is 10 / 800 = 0.0125 world units.
		Make ("MainCamera", 0, 0, "MainCamera").AddComponent<Camera> ();
		Add<AudioSource> ("SoundSystem", 0, 0).gameObject.AddComponent<SoundSystem> ();
		Add<GiveMusic> ("Music", 0, 0).Sound = Clip ("TableMusic");
		ListSystem list = Add<ListSystem> ("ListSystem", 0, 0);
		// Eight flags, indices 0 to 7, all false at start.
		list.SwitchFlags = new bool[8];
		// Scripts that read or raise flags get this GameObject as ListSyst, not the ListSystem
		// itself.
		GameObject flags = list.gameObject;
		GameObject score = Add<ScoreSystem> ("ScoreSystem", 0, 0).gameObject;
		AreaSaverSystem area = Add<AreaSaverSystem> ("AreaSaverSystem", 0, 0);
		area.AreaNumber = 1;
		prefabs = Make ("Prefabs", 0, 10).transform;
		GameObject item = Prefab ("Item");

		// The points 100, 50, 10 and 500 make the hit test's sum: two bumper hits, one pinball
		// hit, two zone entries and one block hit give 770.
		ScoreBumper scoreBumper = Add<ScoreBumper> ("ScoreBumper", -1.5f, 2);
		scoreBumper.Point = 100;
		scoreBumper.Sr = score;
		scoreBumper.clip = Clip ("ScoreBumperSound");
		// A 1 by 1 box at (-1.5, 2), where pixel (120, 560) lands: (120 - 240) * 0.0125 = -1.5 and
		// (560 - 400) * 0.0125 = 2.
		scoreBumper.gameObject.AddComponent<BoxCollider2D> ();
		PinballBumper pinballBumper = Sounding<PinballBumper> ("PinballBumper", 1.5f, 2);
		pinballBumper.Point = 50;
		pinballBumper.Sr = score;
		ScoreZOne zone = Sounding<ScoreZOne> ("ScoreZOne", 0, 1);
		zone.Point = 10;
		zone.Sr = score;
		PinballBlock block = Sounding<PinballBlock> ("PinballBlock", 0, 3);
		block.Point = 500;
		block.Sr = score;

		// Flags 0 to 3 are raised by the switches and answered by the spawners; 4 and 5 by the
		// letter e, which flag 7, raised by the shift spawner, re-arms.
		R_Bumper rBumper = Add<R_Bumper> ("R_Bumper", -2, 0);
		rBumper.ListSyst = flags;
		rBumper.Num = 0;
		rBumper.Sound = Clip ("R_BumperSound");
		SwitchMove move = Add<SwitchMove> ("SwitchMove", 2, 0);
		move.ListSyst = flags;
		move.Number = 1;
		SwitchLine line = Add<SwitchLine> ("SwitchLine", 0, -1);
		line.ListSyst = flags;
		line.ListNum = 2;
		line.ObjNum = 2;
		line.Sound = Clip ("SwitchLineSound");
		reqGenerateItem single = Add<reqGenerateItem> ("ItemSpawner", -2, 1);
		single.Item = item;
		single.ListSyst = flags;
		single.ListNum = 0;
		reqGenerateWater water = Add<reqGenerateWater> ("WaterSpawner", 2, 1);
		water.Item = Prefab ("Water");
		water.ListSyst = flags;
		water.ListNum = 1;
		reqOptionGenerateItem option = Add<reqOptionGenerateItem> ("OptionSpawner", -1, -2);
		option.Item = item;
		option.ListSyst = flags;
		option.ListNum = 2;
		option.IntervalTime = 1;
		reqShiftGenerateItem shift = Add<reqShiftGenerateItem> ("ShiftSpawner", 1, -2);
		shift.Item = item;
		shift.ListSyst = flags;
		shift.ListNum = 3;
		shift.OnListNum = 7;
		// Layer 8 marks the four flag spawners; the tests count only children that share their
		// parent's layer.
		foreach (Component spawner in new Component[] { single, water, option, shift })
			spawner.gameObject.layer = 8;
		TimingGenerateItem timing = Add<TimingGenerateItem> ("TimingSpawner", -2.5f, 3);
		timing.Item = item;
		// Seconds between items: 2 here and 3 for the random spawner.
		timing.itemTime = 2;
		RandomGenerateItem random = Add<RandomGenerateItem> ("RandomSpawner", 2.5f, 3);
		random.Item = new[] { Prefab ("Red"), Prefab ("Green"), Prefab ("Blue"), Prefab ("Gold") };
		random.itemTime = 3;

		FlameDown frame = Add<FlameDown> ("FlameDown", 0, 4.5f);
		MysterySystem mystery = Add<MysterySystem> ("Mystery", 0, 4);
		// The same index as the shift spawner's OnListNum, flag 7.
		mystery.ListNum = 7;
		mystery.DownFlame = frame.gameObject;
		string[] letters = { "Mystery_m", "Mystery_y1", "Mystery_s", "Mystery_t", "Mystery_e", "Mystery_r", "Mystery_y2" };
		// Letters sit at x = i * 0.5 - 1.5, from -1.5 to 1.5; each gets an Up prefab and all but
		// the last a Down prefab, so there are seven Up and six Down.
		for (int i = 0; i < letters.Length; i++) {
			Make (letters[i], i * 0.5f - 1.5f, 4).transform.parent = mystery.transform;
			mystery.UpObj.Add (Prefab ("Up" + i));
			if (i < letters.Length - 1)
				mystery.DownObj.Add (Prefab ("Down" + i));
		}
		// Found by name among all objects; the letter made just above is the only one named
		// Mystery_e.
		Mystery_e letterE = GameObject.Find ("Mystery_e").AddComponent<Mystery_e> ();
		letterE.ListSyst = flags;
		letterE.ListNum = 4;
		letterE.ObjNum = 2;
		letterE.EndNum = 3;
		letterE.Sound = Clip ("Mystery_eSound");

		NormalSwitchMoveLeft left = Add<NormalSwitchMoveLeft> ("GateSwitchLeft", -2.5f, -1.5f);
		left.MoveObject = Add<Rigidbody2D> ("GateLeft", -2, -2).gameObject;
		left.moveAngle = 45;
		// At 90 degrees a second, one frame turns 1.5 degrees, so a gate stopped at the first
		// frame past 45 ends between 45 and 46.5.
		left.anglarVelocity = 90;
		NormalSwitchMoveRight right = Add<NormalSwitchMoveRight> ("GateSwitchRight", 2.5f, -1.5f);
		right.MoveObject = Add<Rigidbody2D> ("GateRight", 2, -2).gameObject;
		right.moveAngle = 45;
		right.anglarVelocity = 90;
		// RotateSystem and the Rigidbody2D it turns share this object; both side switches reach it
		// through Rt.
		GameObject hexagon = Add<RotateSystem> ("Hexagon", 0, 0).gameObject;
		hexagon.AddComponent<Rigidbody2D> ();
		Add<RotateHexagonLeft> ("HexagonLeft", -0.7f, 0).Rt = hexagon;
		Add<RotateHexagonRight> ("HexagonRight", 0.7f, 0).Rt = hexagon;
		// Both bumper scripts share this object and its Rigidbody2D; for the ball at (0, -3)
		// hitting it at (1, -1), AngleDecision gives atan2(2, 1) = 63.4 degrees.
		GameObject bumper = Add<Rigidbody2D> ("VibratingBumper", 1, -1).gameObject;
		bumper.AddComponent<ChangeDirection> ();
		ReturnBumperVibration vibration = bumper.AddComponent<ReturnBumperVibration> ();
		vibration.Mul = 2;
		vibration.LimitTime = 0.1f;
		// The target is a bare object at (2.5, 4), which the warp test expects the ball to reach.
		Add<WarpZone> ("WarpZone", -2.5f, -4).WarpZoneLatter = Make ("WarpZoneLatter", 2.5f, 4);
		Add<Animator> ("RealMoon", 2, 3.5f).gameObject.AddComponent<RealMoon> ();

		Ranking ranking = Add<GUIText> ("Ranking", 0, 0).gameObject.AddComponent<Ranking> ();
		ranking.scoreRangeReal = 5;
		ranking.AreaSaverSyst = area.gameObject;
		LabelSizeLocalize size = Add<LabelSizeLocalize> ("ResultFlame", 0, 0);
		// On the 480 by 800 screen, Awake makes R = (48, 400, 384, 40) and a font size of 0.03 *
		// 800 = 24.
		size.RectRate = new Rect (0.1f, 0.5f, 0.8f, 0.05f);
		size.FontSizeRate = 0.03f;
		// The result labels are expected to start at that rect's y of 400 and step down by its
		// height of 40.
		ResultFlame result = size.gameObject.AddComponent<ResultFlame> ();
		result.scoreRangeReal = 5;
		result.AreaSaverSyst = area.gameObject;
		result.styleState = new GUIStyleState ();
		// Pixel (240, 40) maps to (0, (40 - 400) * 0.0125) = (0, -4.5), this box's centre.
		Make ("StartButton", 0, -4.5f, "StartButton").AddComponent<BoxCollider2D> ().size = new Vector2 (2, 0.8f);
		TouchChanger2 changer = Add<TouchChanger2> ("TouchChanger", 0, 0);
		changer.SceneName = "Main";
		changer.TagName = "StartButton";
	}

	/// <summary>
	/// The ArgumentException carries the name, and Command prints it instead of running a frame.
	/// </summary>
	static GameObject Find (string name) => GameObject.Find (name) ?? throw new ArgumentException ("no object named " + name);

	public static void Command (string line) {
		// Runs of spaces make no empty words; a blank line returns before any frame.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		Touch[] touches = new Touch[0];
		// Only wait changes this count of frames.
		int frames = 1;
		if (words.Length == 0)
			return;
		try {
			switch (words[0]) {
			case "hit":
				// A missing first name throws IndexOutOfRangeException, which is printed as cannot
				// read.
				Find (words[1]).SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = words.Length > 2 ? Find (words[2]) : ball });
				break;
			case "enter":
			case "leave":
				// The ball's first Collider2D, its box, goes as the trigger partner.
				Find (words[1]).SendMessage (words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", ball.GetComponent<Collider2D> ());
				break;
			case "touch":
				// Pixels with the origin at the bottom left; the touch holds for the one frame
				// that follows.
				touches = new[] { new Touch { position = new Vector2 (float.Parse (words[1]), float.Parse (words[2])) } };
				break;
			case "wait":
				// Seconds become frames, rounded: 0.05 / Step gives 3 and 3.1 gives 186; a wait of
				// 0 or less runs no frame.
				frames = (int)Math.Round (float.Parse (words[1]) / Step);
				break;
			case "show":
				if (words.Length > 1)
					Show (Find (words[1]));
				else
					foreach (GameObject g in Engine.objects)
						Console.WriteLine ($"{g.name} {g.transform.position}");
				break;
			case "screen":
				// Prints each GUIText, then the labels drawn by the last frame's OnGUI.
				foreach (GUIText text in Engine.objects.Select (g => g.GetComponent<GUIText> ()).Where (t => t != null))
					Console.WriteLine ($"{text.gameObject.name}:\n{text.text}");
				foreach (var label in Engine.labels)
					Console.WriteLine ($"label {label.position}: {label.text}");
				break;
			default:
				// An unknown word runs no frame.
				Console.WriteLine ("unknown command: " + line);
				return;
			}
		} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException) {
			// Either way no frame runs for the line.
			Console.WriteLine (e is ArgumentException ? e.Message : "cannot read: " + line);
			return;
		}
		// The frames run after the message is sent, so a Destroy it asks for takes effect at the
		// end of the first one.
		for (int i = 0; i < frames; i++)
			Engine.Frame (Step, touches);
	}

	static void Show (GameObject g) {
		// Children are the objects whose parent is this transform; a GameObject prints as its
		// name.
		Console.WriteLine ($"{g.name} at {g.transform.position}, children: {string.Join (", ", Engine.objects.Where (c => c.transform.parent == g.transform))}");
		foreach (Component part in g.GetComponents<Component> ().Where (c => !(c is Transform))) {
			Console.WriteLine ("  " + part.GetType ().Name);
			// Public instance fields only: arrays and lists are listed one element per line,
			// strings whole, and null as none.
			foreach (FieldInfo field in part.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				object value = field.GetValue (part);
				int i = 0;
				if (value is IEnumerable elements && !(value is string))
					foreach (object element in elements)
						Console.WriteLine ($"    {field.Name}[{i++}] = {element}");
				else
					Console.WriteLine ($"    {field.Name} = {value ?? "none"}");
			}
		}
		// The moon's animator controller has one parameter.
		if (g.GetComponent<Animator> () is Animator animator)
			Console.WriteLine ("    isLowerL = " + animator.GetBool ("isLowerL"));
	}
}
