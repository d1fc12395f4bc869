// Stand-in for the Unity engine (UnityEngine): time, input, PlayerPrefs, application, resources, screen and log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Static Unity APIs kept as in-memory state the host drives: inputs and clicks set by calls
	/// show a frame later, PlayerPrefs persist to a tab-separated file, and Resources returns
	/// registered prefabs or blank placeholders.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount => Engine.frameCount;
		internal static void Reset()
		{
			time = deltaTime = timeSinceLevelLoad = 0f;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}

	public enum KeyCode { Escape }

	/// <summary>Buttons, keys and axes read a state that the host sets; Down/Up hold for the frame after the change.</summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly Dictionary<string, int> down = new Dictionary<string, int>(), up = new Dictionary<string, int>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void Press(string name) { if (held.Add(name)) down[name] = Engine.frameCount + 1; }
		public static void Release(string name) { if (held.Remove(name)) up[name] = Engine.frameCount + 1; }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); }

		/// <summary>
		/// A name never pressed gives false here, while Unity throws an ArgumentException for a
		/// button not set up in the Input Manager.
		/// </summary>
		public static bool GetButton(string name) => held.Contains(name);
		public static bool GetButtonDown(string name) => down.TryGetValue(name, out int f) && f == Engine.frameCount;
		public static bool GetButtonUp(string name) => up.TryGetValue(name, out int f) && f == Engine.frameCount;
		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
		public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
		public static bool GetMouseButtonDown(int button) => GetButtonDown("mouse" + button);
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
	}

	public static class GUI
	{
		internal static readonly Dictionary<string, int> clicks = new Dictionary<string, int>();
		/// <summary>The host clicks an OnGUI button by its label; Button returns true in the next frame.</summary>
		public static void Click(string label) { clicks[label] = Engine.frameCount + 1; }
		public static bool Button(Rect position, string text) => clicks.TryGetValue(text, out int f) && f == Engine.frameCount;
	}

	/// <summary>Kept in memory; Save() (and Engine.Quit) write them to FilePath, which is read when set.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		public static string FilePath
		{
			get => path;
			set
			{
				path = value;
				values.Clear();
				if (path == null || !File.Exists(path)) return;
				foreach (var line in File.ReadAllLines(path))
				{
					var p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Unescape(p[1]), v = Unescape(p[2]);
					values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
				}
			}
		}

		public static void Save()
		{
			if (path == null) return;
			var sb = new StringBuilder();
			foreach (var kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
				if (s[i] == '\\' && i + 1 < s.Length) { char c = s[++i]; sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c); }
				else sb.Append(s[i]);
			return sb.ToString();
		}

		internal static void Reset() { values.Clear(); path = null; }

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
	}

	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android, tvOS }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		public static bool isEditor => false;
		public static int targetFrameRate { get; set; } = -1;
		public static void LoadLevel(int index) => Engine.LoadLevel(index);
		/// <summary>
		/// Only logs the address, while Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	/// <summary>Prefabs the host registered by path; art that is not here is a blank placeholder of the asked type.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();
		static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();
		public static void Register(string path, Object asset) { registry[path] = asset; }
		internal static void Reset() { registry.Clear(); placeholders.Clear(); }

		/// <summary>
		/// With no type given, an unregistered path yields a blank Texture2D here instead of
		/// Unity's null.
		/// </summary>
		public static Object Load(string path) => registry.TryGetValue(path, out var found) ? found : Load(path, typeof(Texture2D));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type type)
		{
			if (registry.TryGetValue(path, out var found))
			{
				if (found is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
				if (type.IsInstanceOfType(found)) return found;
			}
			// Unity returns null for any missing asset, but here only components and GameObjects
			// do; other types get one cached blank per path and type.
			if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return null;
			if (type == typeof(Object) || type == typeof(Texture)) type = typeof(Texture2D);
			if (!placeholders.TryGetValue((path, type), out var blank))
			{
				blank = (Object)Activator.CreateInstance(type, true);
				blank.name = path;
				placeholders[(path, type)] = blank;
			}
			return blank;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; set; }
		public static bool lockCursor { get; set; }
		/// <summary>
		/// A fixed list, while Unity reports the modes the display supports.
		/// </summary>
		public static Resolution[] resolutions => new[] { R(800, 600), R(1280, 720), R(1366, 768), R(1600, 900), R(1920, 1080) };
		static Resolution R(int w, int h) => new Resolution { width = w, height = h };
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		internal static void Reset() { width = 1920; height = 1080; fullScreen = true; lockCursor = false; }
		static Screen() { Reset(); }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class QualitySettings
	{
		// The game's project has three levels (menuman's labels LOW, DEFAULT, HIGH), not Unity's six.
		public static readonly string[] names = { "Low", "Default", "High" };
		internal static int level = 1;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => level = Mathf.Clamp(index, 0, names.Length - 1);
		public static void IncreaseLevel(bool applyExpensiveChanges) => SetQualityLevel(level + 1);
		public static void DecreaseLevel(bool applyExpensiveChanges) => SetQualityLevel(level - 1);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
		public static void LogError(object message) => Engine.Log("Error: " + message);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
