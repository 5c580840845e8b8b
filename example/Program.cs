using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. It builds each scene from the rows in Scenes, starts at
/// Loading, and runs frames on the commands it reads (see README.md).
/// </summary>
static class Program
{
	static void Main(string[] args)
	{
		bool old = false;
		Engine.PrefsPath = "prefs.txt";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--prefs") Engine.PrefsPath = args[++i];
			else if (args[i] == "--old") old = true;
			else if (args[i] == "--step") Engine.FrameStep = number(args[++i]);
			else if (args[i] == "--device") {
				if (args[++i] == "low") {
					SystemInfo.systemMemorySize = 512;
					SystemInfo.processorCount = 1;
					SystemInfo.operatingSystem = "Android OS 2.3.6 / API-10";
				}
			}
			else {
				Console.WriteLine("usage: Example [--prefs FILE] [--device high|low] [--old] [--step SECONDS]");
				return;
			}
		}
		Scenes.Register();
		Engine.SceneBuilder = name => Scenes.Build(name, old);
		Engine.LoadScene("Loading");
		Engine.Step();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			foreach (string command in line.Split(';'))
				if (!Engine.quit && command.Trim() != "" && !run(command.Trim())) Engine.quit = true;
		// The progress is kept as the game ends.
		PlayerPrefs.Save();
		if (Engine.quit) Console.WriteLine("-- quit");
	}

	static bool run(string command)
	{
		Console.WriteLine("> " + command);
		// A frame first, so that a scene the last command loaded has started, as it has by the next input.
		Engine.Step();
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = command.Substring(words[0].Length).Trim();
		GameObject go;
		switch (words[0]) {
		case "click":
			if ((go = find(rest)) == null) break;
			if (go.collider == null) Console.WriteLine("  " + rest + " has no collider: nothing to click");
			else go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			break;
		case "press":
			if ((go = find(rest)) == null) break;
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			Engine.Step();
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			break;
		case "drag":
			if (words.Length < 4 || (go = find(string.Join(" ", words.Skip(1).Take(words.Length - 3)))) == null) break;
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			Engine.Step();
			go.SendMessage("OnDrag", new Vector2(number(words[words.Length - 2]), number(words[words.Length - 1])), SendMessageOptions.DontRequireReceiver);
			Engine.Step();
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			Console.WriteLine("  " + where(go));
			break;
		case "key":
			Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
			break;
		case "tap":
			Vector2 at = new Vector2(number(words[1]), number(words[2]));
			FingerGestures.Down(0, at);
			Engine.Step();
			FingerGestures.Up(0, at);
			break;
		case "swipe":
			Vector2 from = new Vector2(number(words[1]), number(words[2])), to = new Vector2(number(words[3]), number(words[4]));
			FingerGestures.Down(0, from);
			for (int i = 1; i <= 5; i++) {
				Engine.Step();
				FingerGestures.Move(0, from + (to - from) * (i / 5f));
			}
			Engine.Step();
			FingerGestures.Up(0, to);
			break;
		case "wait":
			Engine.Run(number(rest));
			return true;
		case "show":
			Console.WriteLine("  scene " + Application.loadedLevelName);
			foreach (GameObject o in Engine.Objects)
				if (rest == "" ? o.transform.parent == null : o.name == rest || ("/" + path(o)).EndsWith("/" + rest)) {
					// A named object also tells where it stands (a player, say).
					if (rest != "" && o.transform.position != Vector3.zero) Console.WriteLine("  " + where(o));
					show(o.transform, 1);
				}
			return true;
		case "quit":
			return false;
		default:
			Console.WriteLine("  commands: click, press, drag, key, tap, swipe, wait, show, quit");
			return true;
		}
		Engine.Step();
		return true;
	}

	/// <summary>
	/// The shown object of that name, or whose path ends in it ("01/receive"); the first in
	/// hierarchy order when several are, one with a collider first.
	/// </summary>
	static GameObject find(string name)
	{
		List<GameObject> all = new List<GameObject>();
		foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null)) collect(root.transform, all);
		List<GameObject> found = all.FindAll(o => o.name == name || ("/" + path(o)).EndsWith("/" + name));
		GameObject go = found.Find(o => o.activeInHierarchy && o.collider != null) ?? found.Find(o => o.activeInHierarchy);
		if (go == null) Console.WriteLine("  " + name + (found.Count > 0 ? " is not shown" : " not found"));
		return go;
	}

	static string where(GameObject go)
	{
		Vector3 p = go.transform.position;
		return go.name + " at " + string.Join(" ", new[] { p.x, p.y, p.z }.Select(f => f.ToString("0.##", CultureInfo.InvariantCulture)));
	}

	static void collect(Transform t, List<GameObject> all)
	{
		all.Add(t.gameObject);
		for (int i = 0; i < t.GetChildCount(); i++) collect(t.GetChild(i), all);
	}

	static string path(GameObject go)
	{
		return go.transform.parent == null ? go.name : path(go.transform.parent.gameObject) + "/" + go.name;
	}

	/// <summary>
	/// Each shown label's text, sprite's name and slider's value, a clickable object marked with *,
	/// indented by depth.
	/// </summary>
	static void show(Transform t, int depth)
	{
		if (!t.gameObject.activeInHierarchy) return;
		string line = "";
		foreach (UIWidget w in t.GetComponents<UIWidget>())
			if (w.enabled && w.alpha > 0) line += w is UILabel ? " \"" + ((UILabel)w).text.Replace("\n", "\\n") + "\"" : w is UISprite ? " [" + ((UISprite)w).spriteName + "]" : "";
		UISlider slider = t.GetComponent<UISlider>();
		if (slider != null) line += " (" + slider.value.ToString("0.##", CultureInfo.InvariantCulture) + ")";
		if (t.collider != null) line += " *";
		if (line != "") Console.WriteLine(new string(' ', depth * 2) + t.name + line);
		for (int i = 0; i < t.GetChildCount(); i++) show(t.GetChild(i), depth + 1);
	}

	static float number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
