// Stand-in for the Unity engine: the player loop the host drives (scenes, frames, lifecycle, trigger contacts, destroy, instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Builds the named scene's objects and returns the scene's own name (Unity finds a scene whatever the case of the
		// name asked for); called by Application.LoadLevel(Async) and LoadScene.
		public static Func<string, string> SceneBuilder;
		public static float FrameStep = 0.02f;
		public static string PrefsPath;
		public static bool quit;
		// Exceptions thrown by scripts: printed and kept here, the frame goes on (as in Unity).
		public static readonly List<Exception> Errors = new List<Exception>();

		static readonly List<GameObject> all = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static readonly List<KeyValuePair<Object, double>> toDestroy = new List<KeyValuePair<Object, double>>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static int deferring;
		static readonly List<GameObject> deferred = new List<GameObject>();
		static string pendingLevel;
		static AsyncOperation pendingOp;
		internal static double time;
		internal static float deltaTime;
		internal static int frame;

		// Every live GameObject of the scene (and the DontDestroyOnLoad ones), in creation order.
		public static List<GameObject> Objects
		{
			get { return all.FindAll(g => !g.destroyed && !IsAsset(g)); }
		}

		internal static bool IsAsset(GameObject g) { return g.transform.root.gameObject.asset; }

		internal static void Created(GameObject g) { all.Add(g); }

		// ---- host API ----

		public static void LoadScene(string name)
		{
			// Unity writes PlayerPrefs only on quit or an explicit Save, not on a scene load; here
			// every load writes them.
			PlayerPrefs.Save();
			pendingLevel = null;
			foreach (GameObject g in all.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.persistent && !g.asset) DestroyNow(g);
			FlushDestroys(time);
			Application.level = name;
			if (SceneBuilder != null) Build(() => Application.level = SceneBuilder(name));
			if (pendingOp != null) { pendingOp.isDone = true; pendingOp.progress = 1; pendingOp = null; }
		}

		// Runs build with the engine's callbacks held back, then Awakes/OnEnables what it made, as a scene load does.
		public static void Build(Action build)
		{
			deferring++;
			try { build(); }
			finally
			{
				if (--deferring == 0)
				{
					List<GameObject> list = new List<GameObject>(deferred);
					deferred.Clear();
					foreach (GameObject g in list)
						foreach (Component c in g.components.ToArray())
							if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
				}
			}
		}

		public static void Register(string path, Object asset)
		{
			GameObject g = asset as GameObject;
			if (g != null)
			{
				g.transform.parent = null;
				g.asset = true;
			}
			assets[path] = asset;
		}

		public static void Press(KeyCode key) { Input.pendingKeys.Add(key); }

		public static void Step()
		{
			// What the host did between frames takes effect first, as at the end of the frame it belongs to.
			FlushDestroys(time);
			if (pendingLevel != null) LoadScene(pendingLevel);
			frame++;
			// Every frame lasts FrameStep scaled by timeScale, where Unity's deltaTime is the real
			// time the frame took.
			deltaTime = FrameStep * Time.timeScale;
			time += deltaTime;
			Input.NextFrame();
			for (bool more = true; more; )
			{
				more = false;
				foreach (MonoBehaviour b in Behaviours())
					if (b.enableCalled && !b.started && !b.destroyed)
					{
						b.started = true;
						more = true;
						Call(b, "Start", null, false);
					}
			}
			// No FixedUpdate is ever called here, while Unity calls it at fixed steps ahead of
			// Update.
			CallAll("Update");
			RunCoroutines();
			foreach (GameObject g in Objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is Animation) ((Animation)c).Tick(deltaTime);
						else if (c is ParticleSystem) ((ParticleSystem)c).Tick(deltaTime);
			CallAll("LateUpdate");
			// Trigger contacts are checked once per frame after LateUpdate; Unity's physics runs
			// with the fixed steps before Update, so receivers see them at a different point of
			// the frame.
			Triggers();
			FlushDestroys(time);
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
			for (int i = 0; i < n && !quit; i++) Step();
		}

		// As Unity's physics does: a trigger and the collider of a moving body (on an object with a Rigidbody, or a
		// CharacterController) both get OnTriggerEnter when their boxes begin to overlap, once until they part.
		static void Triggers()
		{
			// Only OnTriggerEnter is sent; Unity also sends OnTriggerStay while two stay in
			// contact, OnTriggerExit when they part, and OnCollision messages for non-trigger
			// contacts, none of which any script gets here.
			List<Collider> triggers = new List<Collider>(), bodies = new List<Collider>();
			foreach (GameObject g in Objects)
				if (g.activeInHierarchy)
					foreach (Collider c in g.GetComponents<Collider>())
						if (c.enabled)
						{
							if (c.isTrigger) triggers.Add(c);
							// A collider is a body only if its own object has a Rigidbody or it is
							// a CharacterController; in Unity a collider on a child of a Rigidbody
							// moves with that body and counts as well.
							if (c is CharacterController || g.GetComponent<Rigidbody>() != null) bodies.Add(c);
						}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Collider t in triggers)
				foreach (Collider b in bodies)
					if (t.gameObject != b.gameObject && t.bounds.Intersects(b.bounds))
					{
						KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(t, b);
						now.Add(pair);
						// A receiver may have hidden one of the two meanwhile (a star taken by another body part).
						if (!touching.Contains(pair) && Live(t) && Live(b))
						{
							Deliver(t.gameObject, "OnTriggerEnter", b);
							Deliver(b.gameObject, "OnTriggerEnter", t);
						}
					}
			touching = now;
		}

		static bool Live(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

		// To the collider's object and, as Unity does, to the object of the rigidbody it belongs to.
		static void Deliver(GameObject g, string message, object arg)
		{
			g.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			for (Transform p = g.transform.parent; p != null; p = p.parent)
				if (p.GetComponent<Rigidbody>() != null)
				{
					if (g.GetComponent<Rigidbody>() == null) p.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
					break;
				}
		}

		public static void Reset()
		{
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			foreach (Object o in assets.Values) o.destroyed = true;
			all.Clear();
			assets.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			touching.Clear();
			deferred.Clear();
			deferring = 0;
			pendingLevel = null;
			pendingOp = null;
			Application.level = "";
			quit = false;
			time = 0;
			deltaTime = 0;
			frame = 0;
			Time.timeScale = 1;
			Input.Clear();
			PlayerPrefs.Clear();
			Resources.Clear();
			SystemInfo.Defaults();
			Errors.Clear();
		}

		// ---- level loads ----

		internal static void RequestLoad(string name, AsyncOperation op)
		{
			pendingLevel = name;
			if (op != null) pendingOp = op;
		}

		// ---- lifecycle ----

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in all.ToArray())
				if (!g.destroyed && g.activeInHierarchy && !IsAsset(g))
					foreach (Component c in g.components)
						if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.enableCalled && b.started && !b.destroyed && Has(b.GetType(), method)) Call(b, method, null, false);
		}

		internal static void Refresh(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
			foreach (Transform t in g.transform.children.ToArray()) Refresh(t.gameObject);
		}

		internal static void Refresh(MonoBehaviour b)
		{
			GameObject g = b.gameObject;
			if (b.destroyed || g == null || IsAsset(g)) return;
			if (deferring > 0)
			{
				if (!deferred.Contains(g)) deferred.Add(g);
				return;
			}
			bool live = g.activeInHierarchy;
			if (live && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null, false);
			}
			bool on = !b.destroyed && b.enabled && g.activeInHierarchy;
			if (on && !b.enableCalled)
			{
				b.enableCalled = true;
				Call(b, "OnEnable", null, false);
			}
			else if (!on && b.enableCalled)
			{
				b.enableCalled = false;
				Call(b, "OnDisable", null, false);
			}
			if (!g.activeInHierarchy) StopCoroutines(b);
		}

		// ---- destroy ----

		internal static void Destroy(Object o, float delay)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			toDestroy.Add(new KeyValuePair<Object, double>(o, time + delay));
		}

		static void FlushDestroys(double now)
		{
			List<KeyValuePair<Object, double>> due = toDestroy.FindAll(p => p.Value <= now + 1e-6);
			toDestroy.RemoveAll(p => p.Value <= now + 1e-6);
			foreach (KeyValuePair<Object, double> p in due)
			{
				if (p.Key.destroyed) continue;
				if (p.Key is GameObject) DestroyNow((GameObject)p.Key);
				else if (p.Key is Component) DestroyNow((Component)p.Key);
				else p.Key.destroyed = true;
			}
		}

		static void DestroyNow(GameObject g)
		{
			if (g.destroyed) return;
			foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
			foreach (Component c in g.components.ToArray())
				if (!(c is Transform)) DestroyNow(c);
			if (g.transform.parentT != null) g.transform.parentT.children.RemoveAll(t => ReferenceEquals(t, g.transform));
			all.RemoveAll(o => ReferenceEquals(o, g));
			g.destroyed = true;
			g.transform.destroyed = true;
		}

		static void DestroyNow(Component c)
		{
			if (c.destroyed || c is Transform) return;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.enableCalled)
				{
					b.enableCalled = false;
					Call(b, "OnDisable", null, false);
				}
				if (b.awoken) Call(b, "OnDestroy", null, false);
				StopCoroutines(b);
			}
			c.gameObject.components.RemoveAll(o => ReferenceEquals(o, c));
			c.destroyed = true;
		}

		// ---- instantiate ----

		internal static Object Instantiate(Object original)
		{
			GameObject g = original as GameObject;
			Component comp = original as Component;
			if (g == null && comp == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, original.GetType(), null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			if (g == null) g = comp.gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = null;
			Build(() =>
			{
				root = CopyTree(g.transform, null, map).gameObject;
				root.name = g.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> p in map)
					if (p.Key is Component && !(p.Key is Transform))
					{
						CopyFields(p.Key, p.Value, p.Key.GetType(), map);
						if (p.Key is Behaviour) ((Behaviour)p.Value).enabled = ((Behaviour)p.Key).enabled;
						if (p.Value is MonoBehaviour) Refresh((MonoBehaviour)p.Value);
					}
			});
			return comp != null ? map[comp] : root;
		}

		static Transform CopyTree(Transform src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject s = src.gameObject, d = new GameObject(s.name);
			d.layer = s.layer;
			d.tag = s.tag;
			d.activeSelfFlag = s.activeSelfFlag;
			map[s] = d;
			map[src] = d.transform;
			d.transform.parentT = parent;
			if (parent != null) parent.children.Add(d.transform);
			d.transform.localPosition = src.localPosition;
			d.transform.localRotation = src.localRotation;
			d.transform.localScale = src.localScale;
			foreach (Component c in s.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = d;
					d.components.Add(n);
					map[c] = n;
				}
			foreach (Transform t in src.children) CopyTree(t, d.transform, map);
			return d.transform;
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		// Copies what Unity would serialise: public fields and [SerializeField] ones, of the component's own classes and the
		// engine's state classes (not the bookkeeping of Object/Component/Behaviour/MonoBehaviour).
		static void CopyFields(Object from, Object to, Type type, Dictionary<Object, Object> map)
		{
			List<FieldInfo> fields;
			if (!fieldCache.TryGetValue(type, out fields))
			{
				fields = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serialized(f.FieldType))
							fields.Add(f);
				fieldCache[type] = fields;
			}
			foreach (FieldInfo f in fields) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static bool Serialized(Type t)
		{
			if (t.IsArray) return Serialized(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && t.Namespace == "UnityEngine") || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null) { Object m; return map != null && map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array c = (Array)a.Clone();
				for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
				return c;
			}
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType)
			{
				IList c = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) c.Add(Remap(e, map));
				return c;
			}
			return v;
		}

		// ---- messages ----

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (!byName.TryGetValue(name, out found))
			{
				found = new MethodInfo[0];
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					List<MethodInfo> list = new List<MethodInfo>();
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
					if (list.Count > 0) { found = list.ToArray(); break; }
				}
				byName[name] = found;
			}
			return found;
		}

		internal static bool Has(Type type, string name) { return Methods(type, name).Length > 0; }

		// Calls target's method of that name; a method that returns IEnumerator runs as a coroutine.
		internal static object Call(Component target, string name, object value, bool hasValue)
		{
			object r = Invoke(target, name, value, hasValue);
			if (r is IEnumerator && target is MonoBehaviour) r = StartCoroutine((MonoBehaviour)target, (IEnumerator)r);
			return r;
		}

		// Calls the method taking the value if there is one, else the one without parameters.
		internal static object Invoke(Component target, string name, object value, bool hasValue)
		{
			MethodInfo pick = null;
			foreach (MethodInfo m in Methods(target.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && hasValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) { pick = m; break; }
				if (ps.Length == 0 && pick == null) pick = m;
			}
			if (pick == null) return null;
			try
			{
				return pick.Invoke(target, pick.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Fail(e.InnerException);
				return null;
			}
		}

		static void Fail(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.routine = routine;
			if (routine == null) { co.done = true; return co; }
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.frame = frame;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Fail(e); more = false; }
			if (!more) { Finish(co); return; }
			co.wait = co.routine.Current;
			WaitForSeconds w = co.wait as WaitForSeconds;
			if (w != null) co.resumeAt = time + w.seconds;
			Coroutine inner = co.wait as Coroutine;
			if (inner != null && !inner.done) inner.waiters.Add(co);
		}

		static void Finish(Coroutine co)
		{
			co.done = true;
			coroutines.Remove(co);
			foreach (Coroutine w in co.waiters.ToArray())
				if (!w.done && w.wait == co) Advance(w);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.frame == frame) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { Stop(co); continue; }
				object w = co.wait;
				// WaitForSeconds counts scaled time as in Unity, but any other yielded value, null
				// included, resumes in the next frame's coroutine pass; Unity resumes
				// WaitForEndOfFrame at the end of the same frame and WaitForFixedUpdate after
				// physics.
				bool ready = w is WaitForSeconds ? time >= co.resumeAt - 1e-6
					: w is Coroutine ? ((Coroutine)w).done
					: w is AsyncOperation ? ((AsyncOperation)w).isDone
					: w is WWW ? ((WWW)w).isDone
					: true;
				if (ready) Advance(co);
			}
		}

		static void Stop(Coroutine co)
		{
			co.done = true;
			coroutines.Remove(co);
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (ReferenceEquals(co.owner, b)) Stop(co);
		}
	}
}
