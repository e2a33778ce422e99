// Stand-in for UnityEngine 4.x services: Time, Input (set by the host for the next frame),
// Application (scene loads through Engine), PlayerPrefs (kept in a file), Debug (standard output),
// Screen, IMGUI (GUI.Button answers a press that the host made), Gizmos, QualitySettings, LayerMask.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float accumulator;
		public static float timeScale = 1;
		public static float fixedDeltaTime = Engine.FrameTime;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }

		internal static void ResetClock()
		{
			accumulator = time = deltaTime = 0;
			frameCount = 0;
			timeScale = 1;
		}
		internal static void BeginFrame()
		{
			frameCount++;
			// The frame length is a fixed step scaled by timeScale, not measured time as in Unity.
			deltaTime = Engine.FrameTime * timeScale;
			time += deltaTime;
			accumulator += deltaTime;
		}
		internal static void FixedSteps(Action step)
		{
			float frameDelta = deltaTime;
			while (fixedDeltaTime > 0 && accumulator >= fixedDeltaTime - 1e-6f)
			{
				accumulator -= fixedDeltaTime;
				deltaTime = fixedDeltaTime;
				step();
			}
			deltaTime = frameDelta;
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1, Mouse2
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	// The host sets what is held or pressed; a press counts as "down" for the next frame only.
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static readonly HashSet<string> queuedDown = new HashSet<string>(), queuedUp = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition;

		internal static void Clear()
		{
			held.Clear(); down.Clear(); queuedDown.Clear(); queuedUp.Clear(); axes.Clear(); touchList.Clear();
		}
		internal static void BeginFrame()
		{
			down.Clear();
			foreach (string k in queuedDown) { down.Add(k); held.Add(k); }
			foreach (string k in queuedUp) held.Remove(k);
			queuedDown.Clear();
			queuedUp.Clear();
		}

		// Host side: press (down this frame), hold, release; axes and touches as they are now.
		public static void Press(string name) { queuedDown.Add(name); }
		public static void Release(string name) { queuedUp.Add(name); }
		public static void Tap(string name) { Press(name); Release(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetTouches(IEnumerable<Touch> touches) { touchList.Clear(); touchList.AddRange(touches); }

		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()) || down.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetButton(string name) { return held.Contains(name) || down.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		/// <summary>
		/// Returns exactly what the host set, with no sensitivity or gravity smoothing. An axis
		/// that was never set gives 0, where Unity throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, WP8Player, WP = WP8Player, MetroPlayerX86 }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath { get { return PlayerPrefs.Folder; } }
		public static bool Quitting { get; private set; }

		public static void LoadLevel(string name) { Engine.RequestLoad(name, null); }
		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index) ?? index.ToString(), null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(name, op);
			return op;
		}
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(Engine.SceneName(index) ?? index.ToString()); }
		/// <summary>
		/// Only sets a flag and logs; the program keeps running.
		/// </summary>
		public static void Quit() { Quitting = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// Only logs the address; nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	// Kept in a file, in the folder that the environment variable UNITY_PLAYERPREFS_DIR names.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		internal static string Folder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-playerprefs");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		static string FilePath { get { return Path.Combine(Folder, "playerprefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n);
				}
				else
					b.Append(s[i]);
			}
			return b.ToString();
		}

		// Forgets what is in memory, so the next read comes from the file, as after a restart.
		public static void Reload() { values = null; }
		public static IEnumerable<KeyValuePair<string, string>> All { get { return Values.OrderBy(p => p.Key); } }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
		/// <summary>
		/// Every setter writes the whole file at once, while Unity keeps changes in memory until
		/// Save is called or the player quits.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }
		public static void SetInt(string key, int value) { Set(key, "i" + value); }
		public static void SetString(string key, string value) { Set(key, "s" + value); }
		static string Get(string key, char kind)
		{
			string v;
			return Values.TryGetValue(key, out v) && v.Length > 0 && v[0] == kind ? v.Substring(1) : null;
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogWarning(object message, Object context) { Log(message); }
		public static void LogError(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Engine.Errors.Add(text);
			Console.WriteLine(text);
		}
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
		public static void Break() { }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Always Desktop, whatever machine runs the code.
		/// </summary>
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
	}

	// The chosen level is kept in the PlayerPrefs, as Unity's standalone player keeps it across a restart.
	public static class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int GetQualityLevel() { return PlayerPrefs.GetInt("UnityGraphicsQuality", 2); }
		public static void SetQualityLevel(int index) { PlayerPrefs.SetInt("UnityGraphicsQuality", Mathf.Clamp(index, 0, names.Length - 1)); }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { SetQualityLevel(index); }
	}

	public static class Resources
	{
		/// <summary>
		/// Unloads nothing and hands back an operation that is already done.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public struct LayerMask
	{
		internal static string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }

		public static int NameToLayer(string name) { return Array.IndexOf(layerNames, name); }
	}

	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState();
		public RectOffset padding = new RectOffset(), margin = new RectOffset();
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyle() { }
		/// <summary>
		/// Copies nothing from the other style, unlike Unity's copy constructor, so the new style
		/// starts with defaults.
		/// </summary>
		public GUIStyle(GUIStyle other) { }
		/// <summary>
		/// Always 20, whatever the content and width are.
		/// </summary>
		public float CalcHeight(GUIContent content, float width) { return 20; }
	}
	public class GUIStyleState { public Color textColor; public Texture2D background; }
	public class RectOffset { public int left, right, top, bottom; }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	// IMGUI: nothing is drawn; a button returns true once for a label that the host pressed.
	public static class GUI
	{
		static readonly List<string> pressed = new List<string>();
		static readonly List<string> shown = new List<string>();
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static int depth;
		public static bool changed;

		public static void Press(string label) { pressed.Add(label); }
		public static IEnumerable<string> Shown { get { return shown; } }
		internal static void Clear() { pressed.Clear(); shown.Clear(); }
		internal static void BeginFrame() { shown.Clear(); }
		internal static void EndFrame() { pressed.Clear(); }

		static bool Click(string label)
		{
			shown.Add(label);
			return label != null && pressed.Remove(label);
		}
		public static bool Button(Rect r, string text) { return Click(text); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Click(text); }
		public static bool Button(Rect r, GUIContent content) { return Click(content.text); }
		public static bool Button(Rect r, GUIContent content, GUIStyle style) { return Click(content.text); }
		public static bool Button(Rect r, Texture image) { return Click(image == null ? null : image.name); }
		public static void DrawTexture(Rect r, Texture image) { }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode) { }
		public static int SelectionGrid(Rect r, int selected, GUIContent[] contents, int xCount, GUIStyle style)
		{
			for (int i = 0; i < contents.Length; i++)
				if (Click(contents[i].text))
					return i;
			return selected;
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
