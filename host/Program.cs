/*
 * Drives the game without a player: it starts the scenes, then reads commands until quit, end of
 * input or Application.Quitting. Each non-blank line not starting with # is echoed and handed to
 * Run, which dispatches on its first word to time steps, clicks, GUI presses, key, stick and touch
 * input, or scene dumps. Input helpers set input state, advance frames, then clear it, and bad
 * arguments print a '?' line instead of ending the loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Plays Unity's part: starts at the splash scene and reads one command a line from standard input.
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Start();
		if (args.Contains("android"))
			Application.platform = RuntimePlatform.Android;
		string line;
		while (!Application.Quitting && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			if (line == "quit")
				break;
			try
			{
				Run(line);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("? " + e.Message);
			}
		}
	}

	/// <summary>
	/// Invariant culture so 0.5 parses the same under any locale; bad text throws FormatException,
	/// which Main reports.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Run(string line)
	{
		// Main passes only trimmed non-empty lines, so words[0] exists; a missing later argument
		// throws IndexOutOfRangeException, which Main reports. rest keeps inner spaces, e.g.
		// "click StartButton 2" gives "StartButton 2".
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "wait":
				Engine.Run(Number(words[1]));
				break;
			case "click":
				Click(rest);
				Engine.Frame();
				break;
			case "gui":
				GUI.Press(rest);
				Engine.Frame();
				break;
			case "key":
				// Names parse case-insensitively and are passed on in KeyCode's own spelling, e.g.
				// "key space" taps Space; unknown names throw ArgumentException.
				Input.Tap(((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)).ToString());
				Engine.Frame();
				break;
			case "stick":
				Stick(words[1], Number(words[2]), Number(words[3]), Number(words[4]));
				break;
			case "touch":
				Touch(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]), Number(words[5]));
				break;
			case "button":
				Input.Tap(words[1]);
				Engine.Frame();
				break;
			case "show":
				Show(rest);
				break;
			case "prefs":
				foreach (KeyValuePair<string, string> p in PlayerPrefs.All)
					Console.WriteLine(p.Key + " = " + p.Value.Substring(1));
				break;
			default:
				Console.WriteLine("? unknown command: " + words[0] + " (wait, click, gui, key, stick, touch, button, show, prefs, quit)");
				break;
		}
	}

	// A gamepad stick held at (X, Y) for the time given, then let go; the thumbsticks read these axes.
	public static void Stick(string side, float x, float y, float seconds)
	{
		// Any side other than left drives the right stick, sending x to JoystickRightY and y to
		// JoystickRightX; y is negated on both sticks. The axes return to 0 and one more frame
		// runs so the release is seen.
		bool left = side == "left";
		Input.SetAxis(left ? "JoystickLeftX" : "JoystickRightY", x);
		Input.SetAxis(left ? "JoystickLeftY" : "JoystickRightX", -y);
		Engine.Run(seconds);
		Input.SetAxis(left ? "JoystickLeftX" : "JoystickRightY", 0);
		Input.SetAxis(left ? "JoystickLeftY" : "JoystickRightX", 0);
		Engine.Frame();
	}

	// One finger down at (X1, Y1) in screen pixels, moved evenly to (X2, Y2) over the time given, then lifted.
	public static void Touch(float x1, float y1, float x2, float y2, float seconds)
	{
		// At least one frame; e.g. 0.1 s at a FrameTime of 0.02 gives 5 frames and 6 samples from
		// Began to Ended, each step a fifth of the way. A zero-length drag reports Stationary
		// between the ends.
		int frames = Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime));
		Vector2 from = new Vector2(x1, y1), step = (new Vector2(x2, y2) - from) / frames;
		for (int i = 0; i <= frames; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : step != Vector2.zero ? TouchPhase.Moved : TouchPhase.Stationary;
			Input.SetTouches(new[] { new Touch { position = from + step * i, phase = phase } });
			Engine.Frame();
		}
		Input.SetTouches(new Touch[0]);
		Engine.Frame();
	}

	// NAME, or NAME N for the Nth active object of that name; NGUI clicks what has an enabled collider.
	public static void Click(string target)
	{
		// TryParse sets n to 0 when it fails, so the else branch restores 1 and the whole text
		// stays the name. An index of 0 or less passes the count check and fails on the array,
		// reported by Main.
		int n = 1;
		int space = target.LastIndexOf(' ');
		if (space > 0 && int.TryParse(target.Substring(space + 1), out n))
			target = target.Substring(0, space);
		else
			n = 1;
		GameObject[] found = Active().Where(go => go.name == target).ToArray();
		if (found.Length < n)
		{
			Console.WriteLine("? nothing active is named " + target);
			return;
		}
		GameObject hit = found[n - 1];
		Collider collider = hit.GetComponent<Collider>();
		if (collider == null || !collider.enabled)
		{
			Console.WriteLine("? " + target + " cannot be clicked now");
			return;
		}
		hit.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	static IEnumerable<GameObject> Active()
	{
		return UnityEngine.Object.FindObjectsOfType<GameObject>();
	}

	// Every active object with a label, sprite, text, health or button, under its root; or under NAME.
	static void Show(string root)
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (GameObject go in Active())
		{
			// With a name, only objects of that name are dumped; without one, only root objects,
			// each with every descendant, itself included, that Describe reports on.
			if (root.Length > 0 ? go.name != root : go.transform.parent != null)
				continue;
			Console.WriteLine(go.name);
			foreach (Transform t in go.GetComponentsInChildren<Transform>())
			{
				string text = Describe(t.gameObject);
				if (text != null)
					Console.WriteLine("  " + t.name + " " + text);
			}
		}
		foreach (string text in GUI.Shown)
			Console.WriteLine("gui \"" + text + "\"");
	}

	static string Describe(GameObject go)
	{
		List<string> parts = new List<string>();
		UILabel label = go.GetComponent<UILabel>();
		if (label != null && label.enabled)
			parts.Add("\"" + label.text.Replace("\n", " ") + "\"");
		UISprite sprite = go.GetComponent<UISprite>();
		// Make.Button names a button's sprite after the button, so this check keeps plain buttons
		// from listing their sprite.
		if (sprite != null && sprite.enabled && sprite.spriteName != go.name)
			parts.Add("[" + sprite.spriteName + "]");
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (mesh != null)
			parts.Add("\"" + mesh.text + "\"");
		Health health = go.GetComponent<Health>();
		if (health != null)
			parts.Add(string.Format(CultureInfo.InvariantCulture, "health {0:0.#}/{1:0.#} at ({2:0.0}, {3:0.0})", health.currentHealth, health.maxHealth, go.transform.position.x, go.transform.position.z));
		Collider collider = go.GetComponent<Collider>();
		if (go.GetComponent<UIButton>() != null || go.GetComponent<LevelButton>() != null)
			parts.Add(collider != null && collider.enabled ? "(button)" : "(button, off)");
		return parts.Count > 0 ? string.Join(" ", parts) : null;
	}
}
