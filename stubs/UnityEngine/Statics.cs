// Stand-in for the Unity engine's static services: Time, Input and touches, PlayerPrefs,
// Application, Screen, QualitySettings, Debug, Resources and WaitForSeconds; and the UI,
// EventSystems and SceneManagement namespaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>Scaled seconds since launch.</summary>
		internal static double now;
		public static float time { get { return (float)now; } }

		internal static void Advance() { now += Engine.FrameTime * timeScale; }
		internal static void Reset() { timeScale = 1; now = 0; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Keys down for one frame; fingers that begin, rest or move, and end, frame by frame.</summary>
	public static class Input
	{
		class Finger
		{
			public int id;
			public Vector2 position;
			public bool begun, moved, lifted;
			public TouchPhase phase;
		}

		static readonly List<Finger> fingers = new List<Finger>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static int nextId;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static int touchCount { get { return fingers.Count; } }
		public static Touch GetTouch(int i) { return new Touch { fingerId = fingers[i].id, position = fingers[i].position, phase = fingers[i].phase }; }
		public static Touch[] touches { get { return Enumerable.Range(0, fingers.Count).Select(GetTouch).ToArray(); } }

		/// <summary>The host presses a key; it is down during the next frame.</summary>
		public static void PressKey(KeyCode key) { pressed.Add(key); }

		public static int FingerDown(Vector2 screenPosition)
		{
			fingers.Add(new Finger { id = ++nextId, position = screenPosition });
			return nextId;
		}

		public static void FingerMove(int id, Vector2 screenPosition)
		{
			var f = fingers.Find(x => x.id == id);
			if (f == null) return;
			f.position = screenPosition;
			f.moved = true;
		}

		public static void FingerUp(int id)
		{
			var f = fingers.Find(x => x.id == id);
			if (f != null) f.lifted = true;
		}

		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			foreach (var f in fingers)
			{
				f.phase = !f.begun ? TouchPhase.Began : f.lifted ? TouchPhase.Ended : f.moved ? TouchPhase.Moved : TouchPhase.Stationary;
				f.begun = true;
				f.moved = false;
			}
		}

		internal static void EndFrame()
		{
			down.Clear();
			fingers.RemoveAll(f => f.phase == TouchPhase.Ended);
		}

		internal static void Reset()
		{
			fingers.Clear();
			pressed.Clear();
			down.Clear();
		}
	}

	/// <summary>Ints and strings by key; kept in a file when File is set, else in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetString(string key, string value) { values[key] = value; Save(); }

		/// <summary>Starts from the file's values, or from none when path is null.</summary>
		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !System.IO.File.Exists(path)) return;
			foreach (var line in System.IO.File.ReadAllLines(path))
			{
				var p = line.Split('\t');
				if (p.Length == 3) values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : (object)p[2];
			}
		}

		static void Save()
		{
			if (file != null)
				System.IO.File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : "s") + "\t" + kv.Value));
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Chinese, ChineseSimplified, ChineseTraditional, Dutch, English, French, German,
		Greek, Indonesian, Italian, Japanese, Korean, Polish, Portuguese, Russian, Spanish, Swedish, Turkish, Unknown
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static void Quit() { Engine.Quit = true; }
		public static void OpenURL(string url) { Engine.Log.Add("opened " + url); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Debug
	{
		public static void Log(object message) { }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Resource(path); }
		public static void UnloadUnusedAssets() { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string value = "";
		/// <summary>Set by the host for a notice: each text it takes is logged as shown.</summary>
		public bool announce;

		public string text
		{
			get { return value; }
			set
			{
				this.value = value;
				if (announce) Engine.Log.Add("shown \"" + value + "\"");
			}
		}
	}

	public class Image : Component
	{
		public float fillAmount = 1;
	}

	/// <summary>A UI button: a tap calls the method the scene wired to it.</summary>
	public class Button : Component
	{
		public Action onClick;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>No UI element ever lies over the tapped sprite here.</summary>
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();
		public bool IsPointerOverGameObject() { return false; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
	}
}
