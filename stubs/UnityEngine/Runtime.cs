// Stand-in for the Unity engine: Time, Input, Screen, Debug, Application, Resources, PlayerPrefs, SystemInfo, coroutine
// yield instructions, WWW (no network here), the enums and attributes the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static int touchCount;

		// A press is down for one frame and up the frame after.
		internal static void NextFrame()
		{
			keysUp = keysDown;
			keysDown = pendingKeys;
			pendingKeys = new HashSet<KeyCode>();
		}

		internal static void Clear()
		{
			pendingKeys.Clear(); keysDown.Clear(); keysUp.Clear();
			touchCount = 0;
		}

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		// The host has keys and fingers but no virtual buttons or axes.
		public static bool GetButtonDown(string name) { return false; }
		public static bool GetButtonUp(string name) { return false; }
		public static float GetAxisRaw(string name) { return 0; }
		public static bool anyKeyDown { get { return keysDown.Count > 0; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 unless the host sets them, while Unity reports the real screen or
		/// window size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Prints to standard output with an "Error: " prefix, while Unity records the message in
		/// its own log as an error.
		/// </summary>
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		internal static string level = "";
		public static string loadedLevelName { get { return level; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name, null); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(name, op);
			return op;
		}

		public static void Quit() { Engine.quit = true; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		// The asset the host registered for the path, else a blank placeholder of the type asked (a GameObject when
		// only Object is asked), the same one for every load.
		public static Object Load(string path, Type type)
		{
			Object o;
			// Unity returns null for a path it has no asset for, but this stub does not, so
			// Load("fx/spark") with nothing registered gives an empty GameObject named spark
			// instead of null.
			if (Engine.assets.TryGetValue(path, out o) && !o.destroyed && type.IsInstanceOfType(o)) return o;
			Type made = type == typeof(Object) ? typeof(GameObject) : type;
			string key = made.FullName + ":" + path;
			if (placeholders.TryGetValue(key, out o) && !o.destroyed) return o;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (made == typeof(GameObject))
			{
				GameObject g = new GameObject(name);
				g.asset = true;
				o = g;
			}
			else
			{
				o = (Object)Activator.CreateInstance(made, true);
				o.name = name;
			}
			placeholders[key] = o;
			return o;
		}

		/// <summary>
		/// Does nothing in this stub, while Unity's call frees assets that nothing references and
		/// returns an AsyncOperation to wait on.
		/// </summary>
		public static void UnloadUnusedAssets() { }

		internal static void Clear() { placeholders.Clear(); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		// Loaded from Engine.PrefsPath (key=value lines) on first use, or again when the path changes;
		// written back by Save, on each scene load and when the host ends.
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != Engine.PrefsPath)
				{
					values = new Dictionary<string, string>();
					loadedFrom = Engine.PrefsPath;
					if (loadedFrom != null && File.Exists(loadedFrom))
						foreach (string line in File.ReadAllLines(loadedFrom))
						{
							int i = line.IndexOf('=');
							if (i > 0) values[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
						}
				}
				return values;
			}
		}

		internal static void Clear() { values = null; }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
			}
			return b.ToString();
		}

		public static void Save()
		{
			if (Engine.PrefsPath == null) return;
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, string> p in Values) b.Append(Escape(p.Key)).Append('=').Append(Escape(p.Value)).Append('\n');
			File.WriteAllText(Engine.PrefsPath, b.ToString());
		}

		static void Set(string key, string value) { Values[key] = value; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
	}

	// What the stand-in device reports; the host may set it. Defaults: a high-end Android 4 device.
	public static class SystemInfo
	{
		public static int systemMemorySize, processorCount;
		public static string operatingSystem;

		static SystemInfo() { Defaults(); }

		internal static void Defaults()
		{
			systemMemorySize = 2048;
			processorCount = 4;
			operatingSystem = "Android OS 4.0.4 / API-15";
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal object wait;
		internal double resumeAt;
		internal int frame;
		internal bool done;
		internal readonly List<Coroutine> waiters = new List<Coroutine>();
	}

	// No network here: a request is done at once with an error.
	public class WWW : IDisposable
	{
		public readonly string url;
		public WWW(string url) { this.url = url; }
		public WWW(string url, WWWForm form) : this(url) { }
		public bool isDone { get { return true; } }
		public string error { get { return "no network"; } }
		public string text { get { return ""; } }
		public void Dispose() { }
	}

	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
