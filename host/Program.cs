// The start: does the engine's part for the game's scripts. It builds the four scenes, runs the
// frames, takes the player's input as typed lines and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main(string[] args)
	{
		// The invariant culture makes float.Parse read "0.5" and the status line print "0.00" with
		// a dot on any machine locale, and the tests parse those numbers back.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Contains("--android"))
			Application.platform = RuntimePlatform.Android;
		Application.scenes = new (string, Action)[] {
			("MainMenu", Menu),
			("KiteFlying", () => Level(5, 0, 4, 3, 2)),
			("KiteFlying 1", () => Level(6, 5, 0, 7, 4, 3, 2)),
			("KiteFlying 2", () => Level(6, 5, 0, 7, 4, 3, 2)),
		};
		// LoadLevel only records the index, so this first RunFrame clears the scene, builds the
		// menu and runs its Start before the first status line is printed.
		Application.LoadLevel(0);
		Application.RunFrame();
		PrintScreen();
		string line;
		// The loop ends at the end of input, or once Application.Quit has cleared isPlaying, even
		// in the middle of a wait.
		while (Application.isPlaying && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try {
				Play(words);
			} catch (Exception e) {
				// A bad command (a missing word, an unparsable number, or a name Find cannot see,
				// giving null) prints its message and the next line is read; InnerException
				// unwraps the TargetInvocationException that click's Invoke puts around a script's
				// error.
				Console.WriteLine((e.InnerException ?? e).Message);
			}
			// The key counts as down only for the one frame that tap runs, so later frames, waits
			// included, do not see it.
			Input.anyKeyDown = false;
			if (Application.isPlaying)
				PrintScreen();
		}
	}

	static void Play(string[] words)
	{
		switch (words[0]) {
		case "wait":
			// Seconds become 60 Hz frames, rounded: 0.5 s gives 30 frames and 0.05 s gives 3. With
			// Time.timeScale 0 the frames run but game time does not pass, and wait returns before
			// the extra frame below.
			for (int i = (int)Math.Round(float.Parse(words[1]) / Application.frameTime); i > 0 && Application.isPlaying; i--)
				Application.RunFrame();
			return;
		case "tap":
			Input.anyKeyDown = true;
			GameObject.Find("Rollobject")?.SendMessage("OnMouseDown");
			break;
		case "axis":
			Input.axes[words[1]] = float.Parse(words[2]);
			break;
		case "tilt":
			Input.acceleration = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
			break;
		case "touch":
			// "none" lifts every finger; any other word must name a TouchPhase exactly, such as
			// Moved, and that one finger stays until the next touch command.
			Input.touches = words[1] == "none" ? new Touch[0] : new[] { new Touch { phase = Enum.Parse<TouchPhase>(words[1]) } };
			break;
		case "hit":
			// Each side gets OnCollisionEnter naming the other's transform, with one contact at
			// the other's position; an inactive or gone name gives a NullReferenceException, which
			// Main prints.
			GameObject a = GameObject.Find(words[1]), b = GameObject.Find(words[2]);
			a.SendMessage("OnCollisionEnter", new Collision { transform = b.transform, contacts = new[] { new ContactPoint { point = b.transform.position } } });
			b.SendMessage("OnCollisionEnter", new Collision { transform = a.transform, contacts = new[] { new ContactPoint { point = a.transform.position } } });
			break;
		case "click":
			// The first active instance of the named type is used; the remaining words go in as
			// string arguments, so "click InappPurchases Buy coins" calls Buy("coins"), and an
			// argument count the method does not take throws.
			Object script = Object.FindObjectOfType(typeof(KiteScript).Assembly.GetType(words[1]));
			script.GetType().GetMethod(words[2], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(script, words.Skip(3).ToArray());
			break;
		default:
			Console.WriteLine("unknown command " + words[0]);
			return;
		}
		// Every command except wait ends with exactly one frame, so its effect is already in the
		// next printed line.
		if (Application.isPlaying)
			Application.RunFrame();
	}

	// One line: the scene, the texts and the kites where the scene has them, the open dialogs,
	// the sound and the time scale.
	static void PrintScreen()
	{
		string screen = Application.loadedLevelName;
		GameControllScript controller = Object.FindObjectOfType<GameControllScript>();
		if (controller)
			screen += " | " + controller.scoreText.text + " | " + controller.lifeText.text;
		GameObject kite = GameObject.Find("Kiteobject");
		if (kite) {
			screen += string.Format(" | kite ({0:0.00}, {1:0.00}) | rivals", kite.transform.position.x, kite.transform.position.y);
			// Range(2, 6) gives 2 through 7, the linename values Level gives the rivals' lines; a
			// name not found active is left out, so a cut string drops from the list.
			screen += string.Concat(Enumerable.Range(2, 6).Where(n => GameObject.Find("kite" + n)).Select(n => " kite" + n));
		}
		// Find skips inactive objects, so a dialog is listed only while it is shown.
		screen += " | dialogs" + string.Concat(new[] { "Info", "LevelComplete", "GameOver" }.Where(n => GameObject.Find(n)).Select(n => " " + n));
		Console.WriteLine(screen + " | volume " + AudioListener.volume + " | timeScale " + Time.timeScale);
	}

	static GameObject Make(string name, float x = 0, float y = 0, bool active = true)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		made.SetActive(active);
		return made;
	}

	static void Menu()
	{
		MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
		menu.infoDialog = Make("Info", active: false);
		menu.label = Make("Label").AddComponent<Text>();
		Make("HelperClass").AddComponent<HelperClass>();
		Make("InappPurchases").AddComponent<InappPurchases>().dollars = Make("Dollars").AddComponent<Text>();
	}

	// A level: its rivals' numbers and the player's kite (0) in the order the cutters index them.
	static void Level(params int[] kites)
	{
		GameControllScript controller = Make("GameController").AddComponent<GameControllScript>();
		controller.scoreText = Make("Score").AddComponent<Text>();
		controller.lifeText = Make("Life").AddComponent<Text>();
		controller.gameOverDialog = Make("GameOver", active: false);
		controller.gameOverDialog.AddComponent<GameoverAdd>();
		GamePlayUI ui = Make("Canvas").AddComponent<GamePlayUI>();
		ui.gameObject.AddComponent<MainMenu>();
		ui.levelCompletePanel = Make("LevelComplete", active: false);
		ui.PlayCanvas = Make("PlayCanvas");
		ui.pause = Make("pause");
		ui.play = Make("play", active: false);
		Make("ADSintializer").AddComponent<ADSintializer>();
		GameObject reel = Make("Rollobject", 0, -4);
		reel.AddComponent<Animator>().enabled = false;
		DrawPhysicsLine line = reel.AddComponent<DrawPhysicsLine>();
		line.linename = "kite1";
		line.rollobject = reel.transform;
		foreach (int n in kites) {
			// The player's kite starts at (0, 2). Rival n starts at (n - 4.5, 6) with its reel at
			// (n - 4.5, -4), so rival 2 is at (-2.5, 6) and rival 7 at (2.5, 6).
			GameObject kite = Make(n == 0 ? "Kiteobject" : "rival" + n, n == 0 ? 0 : n - 4.5f, n == 0 ? 2 : 6);
			kite.tag = "Kite";
			// Every kite starts kinematic and does not move until a script releases it; the
			// player's gravityScale of 0.1 acts only after that.
			kite.AddComponent<Rigidbody2D>().isKinematic = true;
			if (n == 0) {
				kite.rigidbody2D.gravityScale = 0.1f;
				kite.AddComponent<Animator>().enabled = false;
				kite.AddComponent<KiteScript>();
				line.target = kite.transform;
			} else {
				DrawPhysicsLine rival = Make("reel" + n, n - 4.5f, -4).AddComponent<DrawPhysicsLine>();
				rival.linename = "kite" + n;
				rival.rollobject = rival.transform;
				rival.target = kite.transform;
			}
		}
	}
}
