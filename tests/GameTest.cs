using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A launch of the example's home scene, driven by its commands; scripts must not throw.</summary>
public abstract class GameTest : IDisposable
{
	protected Session s = new Session();

	protected void Do(params string[] commands)
	{
		foreach (var c in commands) Assert.Equal("", s.Do(c));
	}

	protected static GameObject Obj(string name) { return Engine.Live.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	protected static bool Shown(string name) { return Engine.Live.Any(g => g.name == name && Session.Visible(g)); }
	protected static string Text(string name) { var g = Obj(name); return g.GetComponent<Text>()?.text ?? g.GetComponent<GUIText>().text; }
	protected static string Sprite(string name) { return Engine.Live.First(g => g.name == name && g.activeInHierarchy && g.GetComponent<SpriteRenderer>() != null).GetComponent<SpriteRenderer>().sprite.name; }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static Vector2 Velocity(string name) { return Obj(name).GetComponent<Rigidbody2D>().velocity; }
	protected static bool Logged(string line) { return Engine.Log.Contains(line); }

	/// <summary>Launches again with these teams owned and past the splash.</summary>
	protected void Launch(string myTeams = "")
	{
		PlayerPrefs.SetString("myTeams", myTeams);
		s.Launch();
		Do("wait 4.1");
	}

	protected static string Group(int team) { return "group " + (char)('A' + (team - 1) / 4); }

	protected void Exhibition(int team, int opponent)
	{
		Launch("," + team + "," + opponent);
		Do("tap play", "tap " + Group(team), "tap team " + team, "tap " + Group(opponent), "tap team " + opponent, "wait 1.6", "tap tap to start");
	}

	/// <summary>A new cup with team 1; the first group match is under way.</summary>
	protected void NewCup()
	{
		Launch(",1");
		Do("tap competition", "tap new game", "tap group A", "tap team 1", "tap continue", "wait 1.1", "tap tap to start");
	}

	/// <summary>Plays the match out: goals for and against, then the whistle and the result.</summary>
	protected void Play(int goalsFor, int goalsAgainst)
	{
		for (int i = 0; i < goalsFor; i++) Do("contact ball rightGoal", "wait 4.5");
		for (int i = 0; i < goalsAgainst; i++) Do("contact ball leftGoal", "wait 4.5");
		Do("wait 55");
	}

	/// <summary>A cup's final, from a saved cup, played out and advanced; won, the celebration begins.</summary>
	protected void Final(int goalsFor, int goalsAgainst)
	{
		PlayerPrefs.SetInt("comStat", 8);
		PlayerPrefs.SetInt("team1", 1);
		PlayerPrefs.SetString("oppos", "2|3|4|20|12|30");
		Launch(",1");
		Do("tap competition", "tap load game", "tap continue", "wait 2.1", "tap tap to start");
		Play(goalsFor, goalsAgainst);
		if (goalsAgainst > goalsFor) Do("tap show result");
		Do("tap advance", "wait 0.1");
	}

	protected void KickDummy() { Do("touch s", "touch r", "wait 0.1", "contact ball boot", "release s", "release r", "contact ball dummy", "wait 1.1"); }

	public void Dispose() { Assert.Empty(Engine.Errors); }
}
