// One test a job, each played on the example's table as its user plays it
// (stored scores given, the table built, commands run, each followed by a frame), then the rules
// that the jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays each job on the example's table the way its user does, then checks the scene's state and
/// what was printed. Each test starts from a fresh table: the constructor clears the scene and runs
/// Table.Main with empty input, so only the first frame runs. Play then feeds commands to
/// Table.Command, each with its frames. Printed captures console output for a block of code, and
/// Get, Flags, Score and Children read state straight from the scene's objects. Meet sends contacts
/// with no frame after them.
/// </summary>
public class TableTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so the constructor rebuilds the table every time.
	/// </summary>
	readonly string started;

	public TableTests () {
		started = Start ();
	}

	// Builds the table anew with these stored scores; gives what it printed.
	static string Start (params string[] stored) {
		// Emptying the scene first lets a test call Start again and play on a table holding none
		// of the old objects.
		Engine.objects.Clear ();
		// An empty reader makes Main's read loop end at once.
		Console.SetIn (TextReader.Null);
		return Printed (() => Table.Main (stored));
	}

	static string Play (params string[] commands) => Printed (() => Array.ForEach (commands, Table.Command));

	static string Printed (Action act) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			act ();
		} finally {
			// Restored in finally, so an exception inside act does not leave output captured.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	static T Get<T> (string name) where T : Component => GameObject.Find (name).GetComponent<T> ();

	static bool[] Flags => Get<ListSystem> ("ListSystem").SwitchFlags;

	static int Score => Get<ScoreSystem> ("ScoreSystem").Score;

	// The children on the parent's layer.
	static string[] Children (string parent) {
		GameObject g = GameObject.Find (parent);
		return Engine.objects.Where (c => c.transform.parent == g.transform && c.layer == g.layer).Select (c => c.name).ToArray ();
	}

	// The contact of by with name, as a collision and as a trigger entry, with no frame after it.
	static void Meet (string name, string by) {
		// Both messages go, so each script gets the one it answers; no frame runs, so a Destroy
		// waits for the next Play.
		GameObject.Find (name).SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find (by) });
		GameObject.Find (name).SendMessage ("OnTriggerEnter2D", Get<Collider2D> (by));
	}

	/// <summary>
	/// Ellipsis characters, the padding of the ranking rows.
	/// </summary>
	static string Dots (int count) => new string ('…', count);

	[Fact]
	public void SceneMusicPlaysLoopingFromTheStart () {
		Assert.Equal ("Play TableMusic looping on SoundSystem", started.Trim ());
	}

	[Fact]
	public void PlayerHitsAndEntriesScoreWithTheirSound () {
		// 100 + 100 + 50 + 10 + 10 + 500 = 770 with six sounds; the block is gone after the frame
		// that follows its first hit, so the second hit finds no object.
		string printed = Play ("hit ScoreBumper", "hit ScoreBumper", "hit PinballBumper", "enter ScoreZOne", "enter ScoreZOne", "hit PinballBlock", "hit PinballBlock");
		Assert.Equal (770, Score);
		// StartsWith Play counts both the Play and the PlayOneShot lines.
		Assert.Equal (6, printed.Split ('\n').Count (line => line.StartsWith ("Play")));
		Assert.EndsWith ("no object named PinballBlock", printed.Trim ());
	}

	[Fact]
	public void PlayerRaisesTheSwitchFlags () {
		foreach (string name in new[] { "R_Bumper", "SwitchMove", "SwitchLine", "Mystery_e" })
			Meet (name, "Ball");
		Assert.Equal (new[] { true, true, true, true, true, true, false, false }, Flags);
	}

	[Fact]
	public void FlagSpawnersMakeChildrenOnTheirLayer () {
		Play ("enter Mystery_e");
		// With flag 4 cleared, the later entry raises it again only because the shift spawner has
		// raised flag 7 by then.
		Flags[4] = false;
		// The wait of 2.5 seconds is 150 frames for the spawners to answer their flags.
		Play ("hit R_Bumper", "hit SwitchMove", "enter SwitchLine", "wait 2.5", "enter Mystery_e");
		Flags[2] = false;
		Play ("wait 2");
		Assert.Equal (new[] { 1, 1, 2, 1 }, new[] { "ItemSpawner", "WaterSpawner", "OptionSpawner", "ShiftSpawner" }.Select (s => Children (s).Length));
		// The shift spawner's flag 7 re-armed the letter e.
		Assert.Equal (new[] { false, false, false, false, true, true, false, false }, Flags);
	}

	[Fact]
	public void TimedSpawnersReplaceTheirItemEveryItemTime () {
		// 3.1 seconds is 186 frames, past both item times of 2 and 3.
		Play ("wait 3.1");
		GameObject[] first = { Get<TimingGenerateItem> ("TimingSpawner").formerItem, Get<RandomGenerateItem> ("RandomSpawner").formerItem };
		Play ("wait 3.1");
		Assert.DoesNotContain (Engine.objects, g => first.Contains (g));
		Assert.Equal (new[] { "Item(Clone)" }, Children ("TimingSpawner"));
		Assert.Single (Engine.objects, g => new[] { "Red(Clone)", "Green(Clone)", "Blue(Clone)", "Gold(Clone)" }.Contains (g.name));
	}

	[Fact]
	public void LettersMakeWayForTheDownObjectsWhileTheBallIsInTheFrame () {
		// Expected names with their letter's x, e.g. Down0(Clone) -1.5.
		Func<string, int, string[]> set = (name, count) => Enumerable.Range (0, count).Select (i => $"{name}{i}(Clone) {i * 0.5f - 1.5f}").ToArray ();
		Func<string[]> shown = () => Engine.objects.Where (g => g.transform.parent == GameObject.Find ("Mystery").transform || g.name.EndsWith ("(Clone)") && (g.name.StartsWith ("Up") || g.name.StartsWith ("Down")))
			.Select (g => $"{g.name} {g.transform.position.x}").ToArray ();
		// Twice, so a second entry after leaving works as the first one did.
		for (int visit = 0; visit < 2; visit++) {
			Play ("enter FlameDown");
			Assert.Equal (set ("Down", 6), shown ());
			Play ("leave FlameDown");
			Assert.Equal (set ("Up", 7), shown ());
		}
	}

	[Fact]
	public void GatesTurnUntilTheyPassTheirAngle () {
		// One second is 60 frames; the right gate turns the other way to a negative angle.
		Play ("hit GateSwitchLeft", "hit GateSwitchRight", "wait 1");
		Assert.InRange (Get<Rigidbody2D> ("GateLeft").rotation, 45, 46.51f);
		Assert.InRange (Get<Rigidbody2D> ("GateRight").rotation, -46.51f, -45);
		Assert.Equal (0, Get<Rigidbody2D> ("GateLeft").angularVelocity + Get<Rigidbody2D> ("GateRight").angularVelocity);
	}

	[Fact]
	public void HexagonTurnsOneSixtyDegreeStepPerHit () {
		Rigidbody2D hexagon = Get<Rigidbody2D> ("Hexagon");
		Play ("hit HexagonLeft", "wait 1.5");
		// Each hit turns one 60 degree step, the left switch counterclockwise and the right switch
		// back.
		Assert.InRange (hexagon.rotation, 60, 61.01f);
		Play ("hit HexagonRight", "wait 1.5");
		Assert.InRange (hexagon.rotation, -1.01f, 0);
		Assert.Equal (0, hexagon.angularVelocity);
	}

	[Fact]
	public void BumperMovesAwayFromTheBallAndBackHome () {
		Rigidbody2D bumper = Get<Rigidbody2D> ("VibratingBumper");
		Vector2 home = bumper.position, ball = Get<Rigidbody2D> ("Ball").position;
		Play ("hit VibratingBumper", "wait 0.05");
		Assert.True (bumper.position.y > home.y);
		// The bumper moves along the line from the ball at (0, -3) through its home at (1, -1),
		// slope 2, compared to 3 decimals.
		Assert.Equal ((home.y - ball.y) / (home.x - ball.x), (bumper.position.y - home.y) / (bumper.position.x - home.x), 3);
		Play ("wait 0.5");
		Assert.Equal (home, bumper.position);
		Assert.Equal (new Vector2 (0, 0), bumper.velocity);
	}

	[Fact]
	public void WarpMovesTheBallToTheLatterZone () {
		Play ("enter WarpZone");
		Assert.Equal (new Vector2 (2.5f, 4), Get<Rigidbody2D> ("Ball").position);
	}

	[Fact]
	public void MoonIsLowerWhileTheBallIsInside () {
		Play ("enter RealMoon");
		Assert.True (Get<Animator> ("RealMoon").GetBool ("isLowerL"));
		Play ("leave RealMoon");
		Assert.False (Get<Animator> ("RealMoon").GetBool ("isLowerL"));
	}

	[Fact]
	public void RankingListsTheStoredScoresOfTheAreaAndMode () {
		Start ("010=500", "110=70", "011=9");
		// Each row is 12 characters, such as 1 + 8 + 3 or 1 + 10 + 1, and ends in CR LF; the third
		// stored score is not among the rows.
		Assert.Equal ("1" + Dots (8) + "500\r\n2" + Dots (9) + "70\r\n3" + Dots (10) + "0\r\n4" + Dots (10) + "0\r\n5" + Dots (10) + "0\r\n",
			Get<GUIText> ("Ranking").text);
	}

	[Fact]
	public void ResultFrameDrawsOneLabelARankARectHeightLower () {
		Start ("010=500", "110=70");
		Assert.Equal (new[] { "1" + Dots (14) + "500", "2" + Dots (15) + "70", "3" + Dots (16) + "0", "4" + Dots (16) + "0", "5" + Dots (16) + "0" },
			Engine.labels.Select (l => l.text));
		// 400 is 0.5 * 800, and each rank adds the rect height 0.05 * 800 = 40.
		Assert.Equal (new[] { 400f, 440, 480, 520, 560 }, Engine.labels.Select (l => l.position.y));
	}

	[Fact]
	public void TouchOnTheTaggedColliderLoadsTheScene () {
		// The ball's and ScoreBumper's colliders are not tagged StartButton; 760 mirrors the button's 40.
		Assert.DoesNotContain ("LoadLevel", Play ("touch 240 160", "touch 120 560", "touch 240 760"));
		// Pixel (240, 40) is (0, -4.5) on the table, the centre of the StartButton box.
		Assert.EndsWith ("LoadLevel Main", Play ("touch 240 40").Trim ());
		Assert.Equal ("Main", Application.loadedLevelName);
	}

	[Fact]
	public void NonPlayerObjectsScoreRaiseAndTurnNothing () {
		string[] parts = { "ScoreBumper", "PinballBumper", "ScoreZOne", "PinballBlock", "R_Bumper", "SwitchMove", "SwitchLine", "Mystery_e", "GateSwitchLeft", "HexagonLeft" };
		// StartButton is the non-player partner for every part, then a second of frames runs.
		string printed = Printed (() => Array.ForEach (parts, part => Meet (part, "StartButton"))) + Play ("wait 1");
		Assert.Equal (0, Score);
		Assert.DoesNotContain (true, Flags);
		Assert.Empty (printed);
		Assert.All (parts, part => Assert.NotNull (GameObject.Find (part)));
		Assert.Equal (0, Get<Rigidbody2D> ("GateLeft").rotation + Get<Rigidbody2D> ("Hexagon").rotation);
	}

	[Fact]
	public void MysteryELocksUntilReArmedButNeverWithCheckFlagOff () {
		// The first entry raises flag 4; once it is cleared by hand, another entry leaves it down.
		Play ("enter Mystery_e");
		Flags[4] = false;
		Play ("enter Mystery_e");
		Assert.False (Flags[4]);
		Flags[7] = true;
		// With flag 7 set, this entry still leaves flag 4 down; the next one raises it and clears
		// 7.
		Play ("enter Mystery_e");
		Assert.False (Flags[4]);
		Play ("enter Mystery_e");
		Assert.True (Flags[4]);
		Assert.False (Flags[7]);

		// A fresh table, to show that with CheckFlag off the letter raises flag 4 on each entry
		// and prints nothing.
		Start ();
		Get<Mystery_e> ("Mystery_e").CheckFlag = false;
		string printed = Play ("enter Mystery_e");
		Flags[4] = false;
		printed += Play ("enter Mystery_e");
		Assert.True (Flags[4]);
		Assert.Empty (printed);
	}

	[Fact]
	public void WaterStopsAtThirtySixHundredAndStillClearsItsFlag () {
		for (int i = 0; i < 3601; i++)
			Table.Command ("hit SwitchMove");
		// At most 3600 water children are kept, yet flag 1 is clear after the last hit.
		Assert.Equal (3600, Children ("WaterSpawner").Length);
		Assert.False (Flags[1]);
	}
}
