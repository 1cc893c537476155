// The engine's part for the scripts in src/: builds one scene of them with the values that the
// Inspector would give, calls Start once, then runs frames and input read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Owns one fixed set of objects whose fields the constructor sets before sending Start; Command
/// then turns text lines into frames, trigger entries, keys and clicks. Screen, Time, Input and GUI
/// state is static, so all Scenes share it.
/// </summary>
public class Scene {

	public readonly GameObject camera = new GameObject("camera");
	public readonly GameObject ball = new GameObject("ball") { tag = "Ball" };
	public readonly GameObject wall = new GameObject("wall");
	public readonly GameObject back = new GameObject("back");
	public readonly GameObject ad = new GameObject("ad");
	public readonly GameObject goal = new GameObject("goal");
	public readonly GameObject canVax = new GameObject("canVax");
	public readonly GameObject pauseObj = new GameObject("pauseObj");
	/// <summary>
	/// Typed dynamic so one set of assignments serves all three goal script types; each member is
	/// bound at run time, and a script without one makes the constructor throw
	/// RuntimeBinderException.
	/// </summary>
	readonly dynamic goalScript;

	/// <summary>The goal scripts that the first argument can name.</summary>
	public static readonly Dictionary<string, Func<GameObject, MonoBehaviour>> goalScripts = new Dictionary<string, Func<GameObject, MonoBehaviour>> {
		["Chantest"] = o => o.AddComponent<Chantest>(),
		["GoalChantest"] = o => o.AddComponent<GoalChantest>(),
		["DontMissChantest"] = o => o.AddComponent<DontMissChantest>(),
	};

	readonly Collider ballCollider;
	/// <summary>
	/// This order is the order of Start, Update and OnGUI: camera, wall, back, ad, goal. The ball,
	/// canVax and pauseObj receive none of them.
	/// </summary>
	readonly GameObject[] scripted;

	public Scene(string goalScriptName) {
		// A fixed step of 0.02 seconds makes 50 frames a simulated second, so 80 frames is 1.6
		// seconds.
		Screen.width = 1280;
		Screen.height = 800;
		Time.deltaTime = 0.02f;

		camera.transform.eulerAngles = new Vector3(0, 180, 0);
		CamMovement cam = camera.AddComponent<CamMovement>();
		cam.left = 30;
		cam.right = 30;

		ball.transform.position = new Vector3(0, 0.11f, 0);
		ballCollider = ball.AddComponent<Collider>();
		wall.transform.position = new Vector3(0, 0, 9.15f);
		wall.AddComponent<WallReRotation>().ball = ball.transform;
		back.AddComponent<BackScene>().backSceneName = "Menu";
		ad.AddComponent<AdManager>();

		goalScript = goalScripts[goalScriptName](goal);
		if (goalScript is Chantest)
			goalScript.uad = ad;
		// These objects carry no script, so a message sent to one reaches no receiver and
		// SendMessage writes a line such as "objGame: GreenScore1", which is how the tests see it.
		goalScript.objGame = new GameObject("objGame");
		goalScript.targetBall = new GameObject("targetBall");
		goalScript.canVax = canVax;
		goalScript.GkLevelUp = new GameObject("GkLevelUp");
		goalScript.pauseObj = pauseObj;
		goalScript.levelClearTexture = new Texture { name = "LevelClear" };
		goalScript.levelFailedTexture = new Texture { name = "LevelFailed" };
		goalScript.menuButt = new GUIStyle();
		goalScript.restartButt = new GUIStyle();
		goalScript.nextLevelButt = new GUIStyle();
		goalScript.en_disable = true;

		// Start is sent only after every field above is set; DontRequireReceiver keeps objects
		// without Start silent.
		scripted = new[] { camera, wall, back, ad, goal };
		foreach (GameObject o in scripted)
			o.SendMessage("Start", null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Runs count frames: Update on every script, then OnGUI; then writes the status line.</summary>
	public void Frames(int count) {
		for (int i = 0; i < count; i++) {
			foreach (GameObject o in scripted)
				o.SendMessage("Update", null, SendMessageOptions.DontRequireReceiver);
			// Cleared before OnGUI, not after, so the status line lists only the last frame's
			// draws; with count 0 it still holds the previous call's.
			GUI.drawn.Clear();
			foreach (GameObject o in scripted)
				o.SendMessage("OnGUI", null, SendMessageOptions.DontRequireReceiver);
			// Keys and click last one frame: input given before "frames 5" reaches only the first
			// of the five.
			Input.keysDown.Clear();
			GUI.click = null;
		}
		// Invariant culture keeps the decimal point fixed; a yaw of 229.96 prints as 230.0.
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"camera {0:0.0} wall {1:0.0} score {2} notScore {3} totalScored {4} totalNotScored {5} canVax {6} pauseObj {7} drew [{8}]",
			camera.transform.eulerAngles.y, wall.transform.eulerAngles.y,
			goalScript.score, goalScript.notScore, goalScript.totalScored, goalScript.totalNotScored,
			canVax.activeSelf ? "on" : "off", pauseObj.activeSelf ? "on" : "off",
			string.Join(" ", GUI.drawn.Select(t => t.name))));
	}

	/// <summary>A collider tagged tag enters the goal's trigger: the ball's own, or another's.</summary>
	public void Enter(string tag) {
		// Any other tag builds a new object on each call, never added to scripted; the match is
		// case-sensitive, so "ball" is another tag.
		Collider other = tag == ball.tag ? ballCollider : new GameObject(tag) { tag = tag }.AddComponent<Collider>();
		goal.SendMessage("OnTriggerEnter", other);
	}

	/// <summary>Carries out one command line; false where it is not a command.</summary>
	public bool Command(string line) {
		// A blank line yields no words and falls to the default case.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Unparsable arguments become NaN instead of failing, so numbers tells whether all of them
		// parsed.
		float[] values = words.Skip(1).Select(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
		bool numbers = !values.Any(float.IsNaN);
		KeyCode key;
		switch (words.Length > 0 ? words[0] : "") {
			// The count must be one whole non-negative number: "frames 2.5" and "frames -1" are
			// not commands.
			case "frames" when values.Length == 1 && numbers && values[0] >= 0 && values[0] % 1 == 0: Frames((int)values[0]); return true;
			// Enum.TryParse also takes a number such as "0"; IsDefined rejects numbers with no
			// named key.
			case "key" when words.Length == 2 && Enum.TryParse(words[1], out key) && Enum.IsDefined(key): Input.keysDown.Add(key); return true;
			case "click" when values.Length == 2 && numbers: GUI.click = new Vector2(values[0], values[1]); return true;
			case "enter" when words.Length == 2: Enter(words[1]); return true;
			case "send" when words.Length == 2: goal.SendMessage(words[1]); return true;
			case "ball" when values.Length == 3 && numbers: ball.transform.position = new Vector3(values[0], values[1], values[2]); return true;
			case "screen" when values.Length == 2 && numbers: Screen.width = (int)values[0]; Screen.height = (int)values[1]; return true;
			default: return false;
		}
	}

	public static int Main(string[] args) {
		if (args.Length != 1 || !goalScripts.ContainsKey(args[0])) {
			Console.Error.WriteLine("usage: Example Chantest|GoalChantest|DontMissChantest < commands");
			return 2;
		}
		Scene scene = new Scene(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!scene.Command(line))
				Console.WriteLine("not a command: " + line);
		return 0;
	}
}
