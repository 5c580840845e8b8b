// Stand-in for the Unity engine: Object, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		string objectName = "";
		internal bool destroyed;

		/// <summary>
		/// Reading the name of a destroyed object gives its stored name in this stub, unlike Unity,
		/// which throws a MissingReferenceException.
		/// </summary>
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return (destroyed ? "null" : name) + " (" + GetType().FullName + ")"; }

		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }

		public override int GetHashCode() { return id; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object o) { Engine.Destroy(o, 0); }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			if (g != null) g.transform.root.gameObject.persistent = true;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public bool active { get { return go.active; } set { go.active = value; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public Renderer renderer { get { return go.renderer; } }
		public Animation animation { get { return go.animation; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
		public AudioSource audio { get { return go.audio; } }
		public Camera camera { get { return go.camera; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public void SendMessage(string m, SendMessageOptions o) { go.SendMessage(m, o); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour && go != null) Engine.Refresh((MonoBehaviour)this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enableCalled, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}
}
