/*
 * Checks the finer rules the job tests rely on: team and cup-dependent speeds, the clock, group
 * points and table order, the knockout draw, rewards without Play Games, and the free-bills
 * offers. State is reached by seeding PlayerPrefs, and Fyber.Network is set before a tap to choose
 * how the ad network answers.
 */
using System.Linq;
using FyberPlugin;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Team 9 runs and jumps at 4.3 and kicks at 4.4. With no cups, team 4 as the enemy runs at 2.
	/// With 30 cups, team 9 as the enemy runs at 3.9.
	/// </summary>
	[Fact]
	public void TeamClassesSetSpeedJumpAndKickAndCupsSpeedTheOpponent()
	{
		Exhibition(9, 4);
		Do("touch r", "wait 0.1");
		Assert.Equal(4.3f, Velocity("player").x);
		Do("release r", "touch u", "wait 0.1", "release u", "touch s", "wait 0.1", "contact ball bootContainer1");
		Assert.Equal(4.3f, Velocity("player").y);
		Assert.Equal(4.4f, Velocity("ball").x, 3);
		Assert.Equal(-2f, Velocity("enemy").x);
		PlayerPrefs.SetInt("cups", 30);
		Exhibition(3, 9);
		Do("touch l", "wait 0.1");
		Assert.Equal(-3.7f, Velocity("player").x);
		Assert.Equal(-3.9f, Velocity("enemy").x, 3);
	}

	/// <summary>
	/// chosentime 2 gives 1:00. After a goal the clock holds at 0:59 for 3.5 s and then ticks on.
	/// At time up it reads 0:00, the panel turns red and goals no longer count. The result appears
	/// between 1.9 and 2.5 s later.
	/// </summary>
	[Fact]
	public void ClockBorrowsAMinuteHoldsDuringAGoalAndEndsTheMatch()
	{
		PlayerPrefs.SetInt("chosentime", 2);
		Exhibition(1, 5);
		Assert.Equal("1:00", Text("clock"));
		Do("wait 1.1");
		Assert.Equal("0:59", Text("clock"));
		Do("contact ball rightGoal", "wait 3.5");
		Assert.Equal("0:59", Text("clock"));
		Do("wait 2");
		Assert.Equal("0:58", Text("clock"));
		Do("wait 57.6");
		Assert.True(time.timeUp);
		Assert.Equal("0:00", Text("clock"));
		Assert.Equal(Color.red, Obj("scorePanel").GetComponent<SpriteRenderer>().color);
		Assert.True(Logged("heard whistle"));
		Do("contact ball rightGoal", "contact ball leftGoal", "wait 1.9");
		Assert.Equal("1-0", Text("score"));
		Assert.False(Shown("resultPanel"));
		Do("wait 0.6");
		Assert.True(Shown("resultPanel"));
		Assert.Equal("1", Text("team score"));
	}

	[Fact]
	public void ATieEndsAnExhibitionWithoutExtraTime()
	{
		Exhibition(1, 5);
		Do("wait 40.5");
		Assert.True(time.timeUp);
		Assert.False(Shown("+20"));
	}

	/// <summary>
	/// The 0-0 gives teams 1 and 2 one point each. The other match is random, so the two sides
	/// share 2 points for a draw or 3 for a win.
	/// </summary>
	[Fact]
	public void GroupGamesGivePointsAndPlayTheOtherMatchOutAtRandom()
	{
		NewCup();
		Play(0, 0);
		Do("tap show result", "wait 0.5");
		Assert.Equal((1, 1), (Pref("team1score"), Pref("team2score")));
		var others = new[] { Pref("team3score"), Pref("team4score") };
		Assert.Contains(others.Sum(), new[] { 2, 3 });
		Assert.All(others, p => Assert.Contains(p, new[] { 0, 1, 3 }));
		Do("tap advance", "tap continue", "wait 1.1", "tap tap to start");
		Play(0, 1);
		Do("tap show result", "wait 0.5");
		Assert.Equal(1, Pref("team1score"));
		Assert.Equal(others[0] + 3, Pref("team3score"));
	}

	/// <summary>
	/// Rows sit at 2, 0.7, -0.7 and -2 in order of points. With 4, 6, 4 and 1, team 1 places above
	/// team 3 on the tie by team order, and passes as second.
	/// </summary>
	[Fact]
	public void TableSortsTiesInTeamOrderAndOnlyTheTopTwoGoOn()
	{
		Launch();
		foreach (var (key, value) in new[] { ("team1", 1), ("team2", 2), ("team3", 3), ("team4", 4), ("team1score", 4), ("team2score", 6), ("team3score", 4), ("team4score", 1), ("comStat", 5) })
			PlayerPrefs.SetInt(key, value);
		Obj("table").GetComponent<comTable>().refresh();
		Assert.Equal(new[] { 0.7f, 2f, -0.7f, -2f }, new[] { "team1", "team2", "team3", "team4" }.Select(t => Obj(t).transform.localPosition.y));
		Assert.Equal(new Color(0, 1, 1), Obj("team2").GetComponent<SpriteRenderer>().color);
		Assert.True(comTable.pass);

		// Teams 2 and 3 keep at least 6 points, while team 1's win only brings it to 3, so team 1
		// is out.
		foreach (var (key, value) in new[] { ("team1score", 0), ("team2score", 6), ("team3score", 6), ("team4score", 0), ("comStat", 4) })
			PlayerPrefs.SetInt(key, value);
		Launch(",1");
		Do("tap competition", "tap load game", "tap continue", "wait 1.1", "tap tap to start");
		Play(1, 0);
		Do("tap advance");
		Assert.False(comTable.pass);
		Assert.Equal(new Color(1, 1, 1), Obj("team1").GetComponent<SpriteRenderer>().color);
		Do("tap continue", "wait 1");
		Assert.Equal("gameover", Sprite("round"));
		Assert.Equal(-1, Pref("comStat"));
		Do("wait 2");
		Assert.True(Shown("play"));
		Assert.Null(Obj("gameScene(Clone)"));
	}

	/// <summary>
	/// Each reload from comStat 6 draws a new opponent. The 32 draws cover teams 1 to 32 exactly
	/// once.
	/// </summary>
	[Fact]
	public void KnockoutDrawsNeverRepeatATeamUntilThePoolRunsOut()
	{
		PlayerPrefs.SetInt("comStat", 6);
		PlayerPrefs.SetInt("team1", 1);
		Launch(",1");
		var drawn = new System.Collections.Generic.List<int>();
		for (int i = 0; i < 32; i++)
		{
			Do("tap competition", "tap load game", "tap continue", "wait 2.1");
			drawn.Add(Pref("opponent"));
			Do("tap pause", "tap main menu");
		}
		Assert.Equal(Enumerable.Range(1, 32), drawn.OrderBy(t => t));
	}

	[Fact]
	public void ACupWonWithoutPlayGamesIsCountedButNotReported()
	{
		s = new Session(playGames: false);
		Final(1, 0);
		for (int i = 0; i < 7; i++) KickDummy();
		Do("wait 13");
		Assert.Equal(1, Pref("cups"));
		Assert.True(Shown("trophy"));
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("score") || l.StartsWith("achievement"));
	}

	/// <summary>
	/// Free bills are not offered right after launch, but are offered after 96 s.
	/// </summary>
	void OpenFreeBills()
	{
		Launch();
		Do("tap free bills");
		Assert.False(Shown("freeCreditsPanel"));
		Do("wait 96", "tap free bills");
		Assert.True(Shown("freeCreditsPanel") && Shown("overlayUI"));
	}

	/// <summary>
	/// A video pays 5 bills 3.5 s after it is tapped (25 to 30), and a task pays 20 (up to 50).
	/// Neither pays again.
	/// </summary>
	[Fact]
	public void FinishedVideosAndTasksAreCreditedOnceAndAdsEarnNothingElse()
	{
		OpenFreeBills();
		Do("tap watch video");
		Assert.NotNull(Obj("spinner"));
		Do("wait 0.1");
		Assert.Null(Obj("spinner"));
		Do("wait 3.5");
		Assert.Equal(("30", 30), (Text("bills"), Pref("bills")));
		Do("tap complete task", "wait 3.5");
		Assert.Equal(50, Pref("bills"));
		Do("wait 15");
		Assert.Equal(50, Pref("bills"));
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("shown"));
	}

	/// <summary>
	/// A silent network keeps the spinner for about 13 s, then shows the timeout toast and pays
	/// nothing.
	/// </summary>
	[Fact]
	public void NoAdAFailedRequestAndATimeoutEachShowTheirToast()
	{
		OpenFreeBills();
		Fyber.Network = NetworkAnswer.None;
		Do("tap watch video", "wait 0.1");
		Assert.Equal("No video available in your country at the moment.", Text("toast text"));
		Assert.Null(Obj("spinner"));
		Fyber.Network = NetworkAnswer.Fail;
		Engine.Log.Clear();
		Do("tap watch video", "wait 0.1", "tap complete task", "wait 0.1");
		Assert.Equal(new[] { "shown \"RequestError: Connection error\"", "shown \"Error. Please check your internet connection and try again.\"", "shown \"RequestError: Connection error\"" }, Engine.Log);
		Fyber.Network = NetworkAnswer.Silent;
		Do("tap watch video", "wait 12.9");
		Assert.NotNull(Obj("spinner"));
		Do("wait 0.2");
		Assert.Null(Obj("spinner"));
		Assert.Equal("Timeout. Please check your internet connection and try again.", Text("toast text"));
		Assert.Equal(25, Pref("bills"));
	}
}
