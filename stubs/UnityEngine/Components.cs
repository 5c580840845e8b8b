// Stand-in for the Unity engine: renderers, materials, particles, animation, audio and cameras. They hold
// their state (animations and particle bursts run out their length); nothing is drawn or heard.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[SerializeField] Material[] mats = new Material[0];

		public Material material
		{
			get
			{
				// Unlike Unity, which copies the shared material on first access, this returns the
				// stored material itself and makes a new white one only when there is none.
				if (mats.Length == 0) mats = new[] { new Material() };
				return mats[0];
			}
			set { mats = new[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float duration = 1, time;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; time = 0; }

		internal void Tick(float dt)
		{
			if (!playing) return;
			time += dt;
			if (time >= duration) playing = false;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

	public class AnimationClip : Object
	{
		// A placeholder clip lasts a second unless the host says otherwise.
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public bool enabled;
		public WrapMode wrapMode;
		public float speed = 1, weight, time;
		public float length { get { return clip != null ? clip.length : 0; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public WrapMode wrapMode;

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.name == name) return s;
				// A name with no state gets a new one-second clip and state here, where Unity
				// returns null.
				AnimationClip c = new AnimationClip();
				c.name = name;
				return AddState(c, name);
			}
		}

		AnimationState AddState(AnimationClip c, string name)
		{
			AnimationState s = new AnimationState();
			s.name = name;
			s.clip = c;
			s.wrapMode = c.wrapMode;
			states.Add(s);
			return s;
		}

		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

		public bool isPlaying { get { return states.Exists(s => s.enabled); } }

		public bool IsPlaying(string name) { return states.Exists(s => s.name == name && s.enabled); }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			AddState(clip, newName);
		}

		/// <summary>
		/// Unity returns false for a clip it does not have; here any name plays, its state made
		/// first.
		/// </summary>
		public bool Play(string name)
		{
			AnimationState state = this[name];
			foreach (AnimationState s in states)
				if (s != state) { s.enabled = false; s.time = 0; }
			state.enabled = true;
			state.time = 0;
			state.weight = 1;
			return true;
		}

		public void CrossFade(string name) { CrossFade(name, 0.3f); }

		public void CrossFade(string name, float fadeLength)
		{
			AnimationState state = this[name];
			foreach (AnimationState s in states)
				if (s != state) s.enabled = false;
			// fadeLength is ignored: the other states stop at once, with no blend as in Unity.
			if (!state.enabled) state.time = 0;
			state.enabled = true;
			state.weight = 1;
		}

		public void Stop()
		{
			foreach (AnimationState s in states) { s.enabled = false; s.time = 0; }
		}

		// Plays time on; a clip that does not loop or clamp forever stops at its end.
		internal void Tick(float dt)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (s.time >= s.length && (w == WrapMode.Default || w == WrapMode.Once))
				{
					s.enabled = false;
					s.time = 0;
				}
			}
		}
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// With no clip, a source plays until Stop, unlike Unity's, which stops when a non-looping
		/// clip ends.
		/// </summary>
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);

		// The enabled camera tagged MainCamera, else the first enabled one.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject g in Engine.Objects)
					if (g.activeInHierarchy)
						foreach (Camera c in g.GetComponents<Camera>())
							if (c.enabled)
							{
								// Unity returns null when no camera is tagged MainCamera; this
								// falls back to the first enabled one.
								if (g.tag == "MainCamera") return c;
								if (first == null) first = c;
							}
				return first;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		// Screen point to the camera-space offset at depth 1 (perspective) or on the near plane (orthographic).
		Vector3 CameraSpace(Vector3 p)
		{
			float nx = ((p.x / Screen.width - rect.x) / rect.width) * 2 - 1;
			float ny = ((p.y / Screen.height - rect.y) / rect.height) * 2 - 1;
			if (orthographic) return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(nx * t * aspect, ny * t, 1);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = CameraSpace(position);
			Quaternion r = transform.rotation;
			if (orthographic) return new Ray(transform.position + r * new Vector3(c.x, c.y, nearClipPlane), r * Vector3.forward);
			return new Ray(transform.position + r * (c * nearClipPlane), r * c);
		}

	}
}
