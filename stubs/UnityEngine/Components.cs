// Stand-in for the Unity engine's components and assets: sprites, renderers, the animator, 2D
// physics bodies and colliders, the camera, audio, particles and the legacy GUIText.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An art or sound asset; placeholders carry only a name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	/// <summary>A clip the scene gives an animator: its state name, its length and its events.</summary>
	public class AnimationClip
	{
		public readonly string name;
		public readonly float length;
		public readonly (float time, string method)[] events;

		public AnimationClip(string name, float length, params (float time, string method)[] events)
		{
			this.name = name;
			this.length = length;
			this.events = events;
		}
	}

	/// <summary>Records parameters and the state played; a played clip sends its events by name.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, int> ints = new Dictionary<string, int>();
		List<string> triggers = new List<string>();
		public List<AnimationClip> clips = new List<AnimationClip>();
		public string state { get; private set; }
		public float stateTime { get; private set; }

		public void SetBool(string n, bool v) { bools[n] = v; }
		public bool GetBool(string n) { return bools.TryGetValue(n, out var v) && v; }
		public void SetInteger(string n, int v) { ints[n] = v; }
		public int GetInteger(string n) { return ints.TryGetValue(n, out var v) ? v : 0; }
		public IReadOnlyDictionary<string, int> Integers { get { return ints; } }
		public IReadOnlyDictionary<string, bool> Bools { get { return bools; } }
		public void SetTrigger(string n) { triggers.Add(n); }
		public IReadOnlyList<string> Triggers { get { return triggers; } }

		public void Play(string stateName)
		{
			state = stateName;
			stateTime = 0;
		}

		/// <summary>True while the state played is the clip named, and the clip has not run out.</summary>
		public bool Playing(string clipName)
		{
			var clip = clips.Find(c => c.name == state);
			return state == clipName && (clip == null || stateTime < clip.length);
		}

		internal void Tick(float dt)
		{
			var clip = clips.Find(c => c.name == state);
			if (clip == null) return;
			float before = stateTime;
			stateTime += dt;
			foreach (var e in clip.events)
				if (before < e.time && e.time <= stateTime + 1e-5f && state == clip.name)
					Engine.Send(gameObject, e.method);
		}

		internal override void AfterClone()
		{
			bools = new Dictionary<string, bool>(bools);
			ints = new Dictionary<string, int>(ints);
			triggers = new List<string>(triggers);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;

		/// <summary>A force acting for one physics step of 0.02 s.</summary>
		public void AddForce(Vector2 force) { velocity = velocity + force * (Engine.FrameTime / mass); }
		public void MovePosition(Vector2 position) { transform.position = new Vector3(position.x, position.y, transform.position.z); }
	}

	/// <summary>A box collider of the given size around its object.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = Vector2.one;

		internal bool Holds(Vector2 p)
		{
			var c = transform.position;
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
		}
	}

	public class Collision2D
	{
		public Collision2D(GameObject other, Vector2 relativeVelocity)
		{
			gameObject = other;
			this.relativeVelocity = relativeVelocity;
		}

		public GameObject gameObject { get; private set; }
		public Vector2 relativeVelocity { get; private set; }
	}

	public static class Physics2D
	{
		public static void IgnoreLayerCollision(int layer1, int layer2) { }

		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (var g in Engine.Live)
			{
				var c = g.GetComponent<Collider2D>();
				if (c != null && g.activeInHierarchy && c.Holds(point)) return c;
			}
			return null;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, 0);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>Plays nothing: what is played is logged as heard, unless the volume is 0.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Heard(clip);
		}

		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Heard(clip); }

		static void Heard(AudioClip clip)
		{
			if (AudioListener.volume > 0) Engine.Log.Add("heard " + (clip == null ? "a sound" : clip.name));
		}
	}

	public class ParticleSystem : Component
	{
		public float gravityModifier;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
