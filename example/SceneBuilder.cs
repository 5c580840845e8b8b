using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds objects from rows "path; item; item...": path is '/'-separated from the root (missing
/// parents are made plain), an item is a component type with optional {field=value, ...} of its
/// public fields and properties, or one of inactive, layer=, tag=, pos= (local), scale=. A type
/// already on the object only gets the field settings. Run it inside Engine.Build (as scene loads
/// are), so each Awake sees its wiring.
/// </summary>
static class SceneBuilder
{
	const BindingFlags Flags = BindingFlags.Public | BindingFlags.Instance;

	static Dictionary<string, Type> types;

	/// <summary>
	/// Builds the rows and returns the first row's object.
	/// </summary>
	public static GameObject Build(IEnumerable<string> rows)
	{
		var objects = new Dictionary<string, GameObject>();
		GameObject first = null;
		var hidden = new HashSet<string>();
		var settings = new List<KeyValuePair<Component, string>>();
		foreach (string row in rows) {
			string[] items = row.Split(';');
			string path = items[0].Trim();
			GameObject go = get(objects, path);
			if (first == null) first = go;
			foreach (string raw in items.Skip(1)) {
				string item = raw.Trim();
				if (item == "inactive") hidden.Add(path);
				else if (item.StartsWith("layer=")) go.layer = int.Parse(item.Substring(6));
				else if (item.StartsWith("tag=")) go.tag = item.Substring(4);
				else if (item.StartsWith("pos=")) go.transform.localPosition = vector(item.Substring(4));
				else if (item.StartsWith("scale=")) go.transform.localScale = vector(item.Substring(6));
				else {
					int brace = item.IndexOf('{');
					Type type = find(brace < 0 ? item : item.Substring(0, brace).Trim());
					Component c = go.GetComponent(type);
					if (c == null) c = go.AddComponent(type);
					if (brace >= 0) settings.Add(new KeyValuePair<Component, string>(c, item.Substring(brace + 1).TrimEnd('}')));
				}
			}
		}
		foreach (var s in settings)
			foreach (string setting in s.Value.Split(','))
				set(s.Key, setting, objects);
		foreach (string path in hidden) objects[path].active = false;
		return first;
	}

	static GameObject get(Dictionary<string, GameObject> objects, string path)
	{
		GameObject go;
		if (objects.TryGetValue(path, out go)) return go;
		int slash = path.LastIndexOf('/');
		go = new GameObject(path.Substring(slash + 1));
		if (slash >= 0) go.transform.parent = get(objects, path.Substring(0, slash)).transform;
		objects[path] = go;
		return go;
	}

	static Type find(string name)
	{
		if (types == null) {
			types = new Dictionary<string, Type>();
			foreach (Assembly a in new[] { typeof(GameObject).Assembly, typeof(Loading).Assembly })
				foreach (Type t in a.GetTypes().Where(t => typeof(Component).IsAssignableFrom(t)).OrderBy(t => t.Namespace != null)) {
					types[t.FullName] = t;
					if (!types.ContainsKey(t.Name)) types[t.Name] = t;
				}
		}
		Type type;
		if (!types.TryGetValue(name, out type)) throw new ArgumentException("no component type " + name);
		return type;
	}

	static void set(Component c, string setting, Dictionary<string, GameObject> objects)
	{
		int eq = setting.IndexOf('=');
		string name = setting.Substring(0, eq).Trim(), text = setting.Substring(eq + 1).Trim();
		for (Type t = c.GetType(); t != null; t = t.BaseType) {
			FieldInfo f = t.GetField(name, Flags | BindingFlags.DeclaredOnly);
			if (f != null) {
				f.SetValue(c, value(f.FieldType, text, objects));
				return;
			}
			PropertyInfo p = t.GetProperty(name, Flags | BindingFlags.DeclaredOnly);
			if (p != null) {
				p.SetValue(c, value(p.PropertyType, text, objects));
				return;
			}
		}
		throw new ArgumentException(c.GetType().Name + " has no field " + name);
	}

	static object value(Type type, string text, Dictionary<string, GameObject> objects)
	{
		if (type.IsArray) {
			string[] parts = text.Split('|');
			Array a = Array.CreateInstance(type.GetElementType(), parts.Length);
			for (int i = 0; i < parts.Length; i++) a.SetValue(value(type.GetElementType(), parts[i].Trim(), objects), i);
			return a;
		}
		if (type == typeof(GameObject)) return objects[text];
		if (typeof(Component).IsAssignableFrom(type)) return objects[text].GetComponent(type);
		if (typeof(UnityEngine.Object).IsAssignableFrom(type)) {
			// Another asset (an AnimationClip, say): a blank one of that name.
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
			asset.name = text;
			return asset;
		}
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static Vector3 vector(string text)
	{
		float[] f = text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(f[0], f[1], f.Length > 2 ? f[2] : 0);
	}
}
