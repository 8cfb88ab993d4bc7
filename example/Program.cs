// The start: does the engine's part. It loads a scene, runs the frames, turns typed commands into
// taps, touches, keys and physics contacts, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using FyberPlugin;
using UnityEngine;

/// <summary>
/// Holds one running game and turns each text command into engine input, leaving the engine one
/// frame further on for each command that acts on the game.
/// </summary>
public class Session
{
	readonly string scene;
	/// <summary>
	/// Maps the tag given to "touch" to the finger id Input.FingerDown returned, so "release" with
	/// the same tag can lift that finger.
	/// </summary>
	readonly Dictionary<string, int> fingers = new Dictionary<string, int>();

	/// <summary>
	/// Screen size, language, installed packages and prefs are all set before Launch runs, so the
	/// scene's scripts see them at startup; Scenes.Register must also come first so the scene names
	/// exist when Launch asks for one.
	/// </summary>
	public Session(string scene = "home", int width = 1280, int height = 720, string language = "English", bool playGames = true, string prefs = null)
	{
		this.scene = scene;
		Scenes.Register();
		Screen.width = width;
		Screen.height = height;
		// A name that is not a SystemLanguage member, such as "Klingon", gives
		// SystemLanguage.Unknown instead of failing; the default "English" gives
		// SystemLanguage.English.
		Application.systemLanguage = Enum.TryParse(language, out SystemLanguage l) ? l : SystemLanguage.Unknown;
		// The set is static, so clearing it keeps packages from an earlier Session out of this
		// one.
		AndroidJavaObject.InstalledPackages.Clear();
		// The Android stub answers getLaunchIntentForPackage from this set, so with playGames
		// false the Play Games app looks absent to the game.
		if (playGames) AndroidJavaObject.InstalledPackages.Add("com.google.android.play.games");
		PlayerPrefs.Open(prefs);
		Launch();
	}

	/// <summary>Starts the game again; what PlayerPrefs holds stays.</summary>
	public void Launch()
	{
		// Finger ids from the previous run are forgotten, so "release" cannot lift a finger
		// pressed before the relaunch.
		fingers.Clear();
		Engine.Launch(scene);
	}

	public void Wait(float seconds)
	{
		// Runs Math.Round(seconds / FrameTime) frames and stops early once the game quits; if
		// FrameTime were 0.02, "wait 1" would step 50 frames, while "wait 0.01" gives 0.5, which
		// Math.Round takes to 0, so no frame at all.
		for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.Quit; i++) Engine.Step();
	}

	/// <summary>Runs one command; returns what it prints.</summary>
	public string Do(string line)
	{
		// Splits only at the first space, so "contact ball rightGoal" gives the verb "contact" and
		// the argument "ball rightGoal", and a tap target such as "free bills" can keep its space.
		var words = line.Trim().Split(' ', 2);
		var arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "": return "";
			// Parsed with the invariant culture so "0.5" means half a second whatever the
			// machine's locale; a malformed number throws here.
			case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); return "";
			case "look": return Look();
			case "tap":
				// The first live object with exactly that name that is also visible and tappable
				// wins, so a hidden or untappable object of the same name is passed over.
				var target = Engine.Live.FirstOrDefault(g => g.name == arg && Visible(g) && Tappable(g));
				if (target == null) return "nothing to tap named " + arg + "\n";
				Engine.Click(target);
				break;
			case "touch":
				// Touch buttons are found by tag, not name, and need only be active and carry a
				// Collider2D, not pass Visible; the finger goes down at their screen point as seen
				// through the main camera.
				var button = Engine.Live.FirstOrDefault(g => g.tag == arg && g.activeInHierarchy && g.GetComponent<Collider2D>() != null);
				if (button == null) return "no button tagged " + arg + "\n";
				fingers[arg] = Input.FingerDown(Camera.main.WorldToScreenPoint(button.transform.position));
				break;
			case "release":
				if (!fingers.Remove(arg, out var finger)) return "no finger on " + arg + "\n";
				Input.FingerUp(finger);
				break;
			case "swipe":
				// Spans three frames in all: down at the screen centre, a 100-pixel move, then up
				// before the shared Step below; any argument other than "left" moves right.
				var from = new Vector2(Screen.width / 2f, Screen.height / 2f);
				var id = Input.FingerDown(from);
				Engine.Step();
				Input.FingerMove(id, from + new Vector2(arg == "left" ? -100 : 100, 0));
				Engine.Step();
				Input.FingerUp(id);
				break;
			case "back": Input.PressKey(KeyCode.Escape); break;
			case "contact":
				// Names are split on spaces, so objects whose names contain a space cannot be used
				// here, and b stays null unless a second name is given.
				var names = arg.Split(' ');
				var a = Engine.Live.FirstOrDefault(g => g.name == names[0] && g.activeInHierarchy);
				var b = Engine.Live.FirstOrDefault(g => names.Length > 1 && g.name == names[1] && g.activeInHierarchy);
				if (a == null || b == null) return "nothing to contact named " + arg + "\n";
				Engine.Contact(a, b);
				break;
			case "ads":
				// Parsing ignores case, so "fill" and "Fill" both work; no frame is stepped
				// because this only changes how later ad requests are answered.
				if (!Enum.TryParse(arg, true, out NetworkAnswer answer)) return "ads takes fill, none, fail or silent\n";
				Fyber.Network = answer;
				return "";
			default: return "unknown command: " + line + "\n";
		}
		// One frame after each input lets the game react before the next command; the commands
		// that return above leave the frame count alone.
		Engine.Step();
		return "";
	}

	/// <summary>Shown on screen: active, and shown by its own and its parents' animators.</summary>
	public static bool Visible(GameObject g)
	{
		if (!g.activeInHierarchy) return false;
		// Walks from the object up to the root; any View on the way whose predicate says no hides
		// it, so hiding a panel hides all its children too.
		for (var t = g.transform; t != null; t = t.parent)
		{
			var v = t.gameObject.GetComponent<View>();
			if (v != null && !v.shown(t.gameObject)) return false;
		}
		return true;
	}

	/// <summary>
	/// Tappable means carrying a UI Button or a script the engine would send OnMouseDown to.
	/// </summary>
	static bool Tappable(GameObject g) { return g.GetComponent<UnityEngine.UI.Button>() != null || Engine.Takes(g, "OnMouseDown"); }

	public string Look()
	{
		var sb = new StringBuilder();
		// Gives a header such as "== 3.50 s, time stopped" when Time.timeScale is 0.
		sb.AppendFormat(CultureInfo.InvariantCulture, "== {0:0.00} s{1}{2}\n", Time.time, Time.timeScale == 0 ? ", time stopped" : "", AudioListener.volume == 0 ? ", sound off" : "");
		// Only root objects start the walk; Print descends into the children itself.
		foreach (var g in Engine.Live.Where(g => g.transform.parent == null)) Print(g, 1, sb);
		for (int i = 0; i < Engine.Log.Count; i++)
		{
			int n = 1;
			// Only adjacent equal messages merge: a log of a, a, b, a prints "a (x2)", "b", "a".
			while (i + 1 < Engine.Log.Count && Engine.Log[i + 1] == Engine.Log[i]) { n++; i++; }
			sb.Append("  > " + Engine.Log[i] + (n > 1 ? " (x" + n + ")" : "") + "\n");
		}
		// Emptied so each message is shown by one Look only.
		Engine.Log.Clear();
		return sb.ToString();
	}

	static void Print(GameObject g, int depth, StringBuilder sb)
	{
		// An object that is not visible is skipped together with its whole subtree.
		if (!Visible(g)) return;
		var parts = new List<string>();
		var sr = g.GetComponent<SpriteRenderer>();
		bool shows = sr != null && sr.enabled;
		// A sprite whose name equals the object's name adds nothing, so only a swapped sprite is
		// printed.
		if (shows && sr.sprite != null && sr.sprite.name != g.name) parts.Add(sr.sprite.name);
		if (shows && sr.color != Color.white) parts.Add("colour " + sr.color);
		var text = g.GetComponent<UnityEngine.UI.Text>()?.text ?? g.GetComponent<GUIText>()?.text;
		if (text != null) parts.Add("\"" + text + "\"");
		var image = g.GetComponent<UnityEngine.UI.Image>();
		if (image != null) parts.Add(string.Format(CultureInfo.InvariantCulture, "filled {0:0.000}", image.fillAmount));
		var rb = g.GetComponent<Rigidbody2D>();
		if (rb != null) parts.Add("at " + g.transform.position + " moving " + rb.velocity);
		if (g.GetComponent<ParticleSystem>()?.isPlaying == true) parts.Add("bills flying");
		var audio = g.GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying && audio.clip.name != g.name) parts.Add("playing " + audio.clip.name);
		var anim = g.GetComponent<Animator>();
		if (anim != null)
		{
			// "stat" and "show" are left out because they already decide whether an object shows
			// at all; bools print only while true.
			foreach (var kv in anim.Integers.Where(kv => kv.Key != "stat")) parts.Add(kv.Key + " " + kv.Value);
			foreach (var kv in anim.Bools.Where(kv => kv.Key != "show" && kv.Value)) parts.Add(kv.Key);
			// For objects with a View the state already appears as visibility, so only other
			// animators print what they play.
			if (g.GetComponent<View>() == null && anim.state != null && anim.Playing(anim.state)) parts.Add("playing " + anim.state);
			parts.AddRange(anim.Triggers.Select(t => "triggered " + t));
		}
		if (Tappable(g)) parts.Add("[tap]");
		// An object gets a line only if its sprite renderer is enabled or it has something to
		// report; otherwise its children print at its own depth, so bare containers add no
		// indentation.
		bool line = shows || parts.Count > 0;
		if (line) sb.Append(new string(' ', depth * 2) + g.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : "") + "\n");
		foreach (var child in Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject))
			Print(child, line ? depth + 1 : depth, sb);
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "home", language = "English", prefs = null;
		int width = 1280, height = 720;
		bool playGames = true;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				// Each option with a value reads the next argument; "--screen 1920x1080" gives
				// width 1920 and height 1080.
				case "--scene": scene = args[++i]; break;
				case "--screen":
					var wh = args[++i].Split('x');
					width = int.Parse(wh[0]);
					height = int.Parse(wh[1]);
					break;
				case "--language": language = args[++i]; break;
				case "--no-play-games": playGames = false; break;
				case "--prefs": prefs = args[++i]; break;
				// Any unknown argument prints the usage and exits with code 2 before a session is
				// built.
				default:
					Console.Error.WriteLine("usage: [--scene home|players] [--screen WxH] [--language NAME] [--no-play-games] [--prefs FILE]");
					return 2;
			}
		}
		var session = new Session(scene, width, height, language, playGames, prefs);
		string line;
		// Reads commands until the input ends or the game quits; lines whose first non-space
		// character is "#" are skipped as comments.
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			if (line.TrimStart().StartsWith("#")) continue;
			Console.Write(session.Do(line));
		}
		if (Engine.Quit) Console.WriteLine("the game quit");
		return 0;
	}
}
