// Stand-in for the Unity engine's player loop: scene loading, Awake/Start/Update, coroutines,
// Invoke, Instantiate and Destroy, animation ticks, messages sent by name, taps and contacts.
// Plain: no renderer, no physics solver, no sound output. The host (example/) builds the scenes
// and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static bool prefabMode;
		static string nextScene;

		/// <summary>What was heard, opened or shown since the host last read it.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Exceptions thrown by scripts; the engine logs them and goes on, as Unity does.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static int Frame { get; private set; }
		public static bool Quit { get; internal set; }
		public static IReadOnlyList<GameObject> Live { get { return live; } }

		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public Action action;
			public double next;
			public float rate;
			public int frame;
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string name, Object asset) { resources[name] = asset; }
		internal static Object Resource(string name) { return resources.TryGetValue(name, out var o) ? o : null; }

		/// <summary>Objects made inside build are a prefab: not live, never woken.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			prefabMode = true;
			try { return build(); }
			finally { prefabMode = false; }
		}

		internal static void Created(GameObject g)
		{
			if (prefabMode) return;
			g.live = true;
			live.Add(g);
		}

		/// <summary>A new launch of the game: static state back to its defaults, then the scene.</summary>
		public static void Launch(string scene)
		{
			timers.Clear(); doomed.Clear(); Log.Clear(); Errors.Clear();
			Frame = 0; Quit = false; nextScene = null;
			foreach (var type in AppDomain.CurrentDomain.GetAssemblies().Where(a => a != typeof(Engine).Assembly).SelectMany(SafeTypes))
				if (typeof(MonoBehaviour).IsAssignableFrom(type))
					foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly)
							f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			Time.Reset();
			Input.Reset();
			AudioListener.volume = 1;
			Social.Active = null;
			GooglePlayGames.PlayGamesPlatform.Reset();
			FyberPlugin.Fyber.Reset();
			Random.InitState(1);
			LoadScene(scene);
		}

		static IEnumerable<Type> SafeTypes(Assembly a)
		{
			try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
		}

		internal static void RequestScene(string name) { nextScene = name; }

		static void LoadScene(string name)
		{
			foreach (var g in live) g.destroyed = true;
			live.Clear(); coroutines.Clear(); timers.RemoveAll(t => t.owner != null);
			scenes[name]();
			WakeAll();
		}

		/// <summary>Awake, in creation order, for every live active script not yet awoken.</summary>
		internal static void WakeAll()
		{
			foreach (var g in live.ToArray())
				foreach (var mb in Scripts(g))
					if (!mb.awoken && g.activeInHierarchy)
					{
						mb.awoken = true;
						Call(mb, "Awake");
					}
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject g) { return g.components.OfType<MonoBehaviour>().ToArray(); }

		internal static void StopDeactivated()
		{
			coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
		}

		/// <summary>One frame of 0.02 s: Start, Update, Invoke, coroutines, animations, then destroys.</summary>
		public static void Step()
		{
			// A frame here calls no FixedUpdate, LateUpdate, OnEnable, OnDisable or OnDestroy,
			// though Unity's player loop calls them on scripts that define them.
			Frame++;
			Time.Advance();
			Input.BeginFrame();
			var snapshot = live.ToArray();
			foreach (var g in snapshot)
				foreach (var mb in Scripts(g))
					if (mb.awoken && !mb.started && mb.enabled && g.activeInHierarchy)
					{
						mb.started = true;
						Call(mb, "Start");
					}
			foreach (var g in snapshot)
				foreach (var mb in Scripts(g))
					if (mb.started && mb.enabled && g.activeInHierarchy)
						Call(mb, "Update");
			RunTimers();
			RunCoroutines();
			foreach (var g in live.ToArray())
				if (g.activeInHierarchy)
					foreach (var a in g.components.OfType<Animator>().ToArray())
						a.Tick(FrameTime * Time.timeScale);
			Input.EndFrame();
			// Destroying a component here removes its whole game object, unlike Unity, which
			// removes only that component.
			foreach (var o in doomed.ToArray()) Remove(o as GameObject ?? ((Component)o).gameObject);
			doomed.Clear();
			if (nextScene != null)
			{
				var s = nextScene;
				nextScene = null;
				LoadScene(s);
			}
		}

		static void Remove(GameObject g)
		{
			foreach (var c in g.transform.children.ToArray()) Remove(c.gameObject);
			g.destroyed = true;
			live.Remove(g);
			g.transform.parent = null;
			coroutines.RemoveAll(c => c.owner.gameObject == g);
			timers.RemoveAll(t => t.owner != null && t.owner.gameObject == g);
		}

		internal static void Destroy(Object o)
		{
			if (o) doomed.Add(o);
		}

		/// <summary>Calls a method by name, private or public; a script's exception is logged.</summary>
		public static object Call(MonoBehaviour target, string method, params object[] args)
		{
			var m = Method(target, method);
			if (m == null) return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Console.Error.WriteLine("exception in " + target.GetType().Name + "." + method + ": " + e.InnerException);
				return null;
			}
		}

		/// <summary>Sends a message to every script of an active object, as Unity's SendMessage.</summary>
		public static void Send(GameObject g, string method, params object[] args)
		{
			if (!g.activeInHierarchy) return;
			// A message that no script takes is dropped silently here, whereas Unity's SendMessage
			// by default logs an error when it finds no receiver.
			foreach (var mb in Scripts(g)) Call(mb, method, args);
		}

		public static bool Takes(GameObject g, string method)
		{
			return Scripts(g).Any(mb => Method(mb, method) != null);
		}

		static MethodInfo Method(MonoBehaviour target, string method)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>The player taps g: its UI button's click, else OnMouseDown.</summary>
		public static void Click(GameObject g)
		{
			var b = g.GetComponent<UI.Button>();
			if (b != null && b.onClick != null) b.onClick();
			else Send(g, "OnMouseDown");
		}

		/// <summary>The physics engine reports that a and b touched.</summary>
		public static void Contact(GameObject a, GameObject b)
		{
			var ca = a.GetComponent<Collider2D>();
			var cb = b.GetComponent<Collider2D>();
			// Trigger messages go out here without any Rigidbody2D, which Unity requires on one of
			// the two objects. A collision sends Enter and Stay together, where Unity sends Stay
			// on later physics steps.
			if ((ca != null && ca.isTrigger) || (cb != null && cb.isTrigger))
			{
				Send(a, "OnTriggerEnter2D", cb);
				Send(b, "OnTriggerEnter2D", ca);
				return;
			}
			var va = Velocity(a);
			var vb = Velocity(b);
			foreach (var pair in new[] { (a, b, vb - va), (b, a, va - vb) })
			{
				var col = new Collision2D(pair.Item2, pair.Item3);
				Send(pair.Item1, "OnCollisionEnter2D", col);
				Send(pair.Item1, "OnCollisionStay2D", col);
			}
		}

		static Vector2 Velocity(GameObject g)
		{
			var rb = g.GetComponent<Rigidbody2D>();
			return rb == null ? Vector2.zero : rb.velocity;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			if (Advance(c)) coroutines.Add(c);
			return c;
		}

		static bool Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Errors.Add(e);
				Console.Error.WriteLine("exception in coroutine of " + c.owner.GetType().Name + ": " + e);
				return false;
			}
			var w = c.routine.Current as WaitForSeconds;
			c.until = w == null ? 0 : Time.now + w.seconds;
			c.readyFrame = Frame + 1;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToArray())
				if (coroutines.Contains(c) && Frame >= c.readyFrame && Time.now >= c.until - 1e-6)
					if (!Advance(c)) coroutines.Remove(c);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
		{
			timers.Add(new Timer { owner = owner, method = method, next = Time.now + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			timers.RemoveAll(t => t.owner == owner && t.method == method);
		}

		/// <summary>Runs action on a later frame, in unscaled time: how a plug-in answers.</summary>
		public static void Later(int frames, Action action)
		{
			timers.Add(new Timer { action = action, frame = Frame + Math.Max(1, frames) });
		}

		static void RunTimers()
		{
			foreach (var t in timers.ToArray())
			{
				if (!timers.Contains(t)) continue;
				if (t.action != null)
				{
					if (Frame < t.frame) continue;
					timers.Remove(t);
					t.action();
					continue;
				}
				if (!t.owner.gameObject.activeInHierarchy || Time.now < t.next - 1e-6) continue;
				if (t.rate <= 0) timers.Remove(t);
				else t.next += t.rate;
				Call(t.owner, t.method);
			}
		}

		internal static Object Instantiate(Object original)
		{
			var root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var made = new List<GameObject>();
			Copy(root, null, map, made);
			made[0].name = root.name + "(Clone)";
			foreach (var g in made)
				foreach (var c in g.components)
					if (!(c is Transform))
						Remap(c, map);
			// This wakes every script in the scene not yet awoken, the new copy among them, where
			// Unity wakes only the copy, at once.
			WakeAll();
			return map[original];
		}

		static void Copy(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			var g = new GameObject(source.name) { tag = source.tag };
			if (!source.activeSelf) g.SetActive(false);
			made.Add(g);
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.rotation = source.transform.rotation;
			g.transform.parent = parent;
			foreach (var c in source.components)
			{
				if (c is Transform) continue;
				// Every field is copied here, private and unserialized ones too, and reference
				// fields such as lists stay shared with the original. Unity copies only serialized
				// fields, and copies them deeply.
				var copy = (Component)MemberwiseCopy.Invoke(c, null);
				copy.AfterClone();
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in source.transform.children) Copy(child.gameObject, g.transform, map, made);
		}

		static readonly MethodInfo MemberwiseCopy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>Points a copy's references into the prefab at the matching parts of the copy.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(c);
					// Only single references and Object arrays are pointed at the copy, so a List
					// of objects keeps pointing into the original. Unity remaps serialized lists
					// as well.
					if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
					else if (v is Object[] arr && arr.Any(e => e != null && map.ContainsKey(e)))
					{
						var copy = (Object[])arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy[i] != null && map.TryGetValue(copy[i], out var e)) copy[i] = e;
						f.SetValue(c, copy);
					}
				}
		}
	}
}
