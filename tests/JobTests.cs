/*
 * Drives the game end to end through the inherited command session, with one test for each thing a
 * player does: the splash and menu, exhibition matches, the cup's group and knockout stages,
 * buying teams, settings, rating, the leaderboard, paging and the back key. Each test seeds
 * PlayerPrefs or starts a new Session, then sends taps, touches, contacts and timed waits, and
 * checks objects, texts, sprites, prefs and the log. Prefs and statics are shared, so tests run
 * one at a time, and Dispose fails any test that left engine errors.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test a job.</summary>
public class JobTests : GameTest
{
	/// <summary>
	/// The splash ends between 3.9 and 4.1 s, which is why Launch waits 4.1 s. A first run shows 25
	/// bills. A relaunch after bills is set to 3 shows 3, so the 25 are not given again. A 1024x768
	/// screen yields ratio 1 and an orthographic size of 6.5.
	/// </summary>
	[Fact]
	public void SplashThenMenuWithBillsGivenOnceRatioAndSavedMute()
	{
		s = new Session(width: 1024, height: 768);
		Do("wait 3.9");
		Assert.True(Shown("loading"));
		Assert.False(Shown("play"));
		Do("wait 0.2");
		Assert.True(Shown("play") && Shown("competition") && Shown("settings"));
		Assert.Equal("25", Text("bills"));
		Assert.Equal("0", Text("cups"));
		Assert.Equal(1, Pref("ratio"));
		Assert.Equal(6.5f, Camera.main.orthographicSize);
		PlayerPrefs.SetInt("bills", 3);
		PlayerPrefs.SetInt("mute", 1);
		Launch();
		Assert.Equal("3", Text("bills"));
		Assert.Equal(0, AudioListener.volume);
	}

	/// <summary>
	/// Twenty cups fill the level bar to about 0.484, and a French device gets the French notice.
	/// The Greek session shows the English notice instead.
	/// </summary>
	[Fact]
	public void LevelLineFillsToTheStepForTheCupsWithTheNoticeInTheDeviceLanguage()
	{
		s = new Session(language: "French");
		PlayerPrefs.SetInt("cups", 20);
		Launch();
		Do("wait 2.5");
		Assert.InRange(Obj("fill").GetComponent<Image>().fillAmount, 0.4836f, 0.4846f);
		Assert.Equal("Plus votre niveau est élevé, plus le jeu devient difficile.", Text("notice"));
		s = new Session(language: "Greek");
		Do("wait 6.5");
		Assert.InRange(Obj("fill").GetComponent<Image>().fillAmount, 0.1675f, 0.1685f);
		Assert.Equal("The higher your level, the harder the game.", Text("notice"));
	}

	/// <summary>
	/// Teams sit four to a group, so team 5 is found in group B. The match scene appears between
	/// 1.4 and 1.6 s after the pick and replaces the menu background. It stores team, opponent and
	/// mode "exh", and time stays at 0 until "tap to start".
	/// </summary>
	[Fact]
	public void ExhibitionStartsOneAndAHalfSecondsAfterTheOpponentIsPicked()
	{
		Launch(",1,5");
		Do("tap play");
		Assert.True(Shown("pick team") && Shown("groups") && !Shown("competition"));
		Do("tap group A", "tap team 1");
		Assert.True(Shown("pick opponent"));
		Do("tap group B", "tap team 5", "wait 1.4");
		Assert.Null(Obj("gameScene(Clone)"));
		Do("wait 0.2");
		Assert.NotNull(Obj("gameScene(Clone)"));
		Assert.Null(Obj("bg"));
		Assert.Equal((1, 5, "exh"), (Pref("team"), Pref("opponent"), PlayerPrefs.GetString("mode")));
		Assert.Equal(0, Time.timeScale);
	}

	/// <summary>
	/// Right moves the player at 4, and releasing stops it. Press and release of up jumps at 4. A
	/// second hold of up plays header1, which stays in that state for over 0.6 s instead of
	/// restarting.
	/// </summary>
	[Fact]
	public void ButtonsMoveJumpHeadOncePerReleaseAndKickAndAGoalCountsOnce()
	{
		Exhibition(1, 5);
		Do("touch r", "wait 0.1");
		Assert.Equal(4f, Velocity("player").x);
		Do("release r");
		Assert.Equal(0f, Velocity("player").x);
		Do("touch u", "wait 0.1", "release u");
		Assert.Equal(4f, Velocity("player").y);
		Do("touch u", "wait 0.1");
		Assert.Equal("header1", Obj("head").GetComponent<Animator>().state);
		Do("wait 0.6");
		Assert.Equal("header1", Obj("head").GetComponent<Animator>().state);
		Assert.True(Obj("head").GetComponent<Animator>().stateTime > 0.6f);
		// Holding s and r while the ball touches bootContainer1 sends the ball off at 4 on x.
		Do("release u", "touch s", "touch r", "wait 0.1", "contact ball bootContainer1", "release s", "release r");
		Assert.Equal(4f, Velocity("ball").x, 3);
		// The second goal contact comes in while the first is still being handled, and it adds no
		// goal, sound or banner.
		Do("contact ball rightGoal", "contact ball rightGoal");
		Assert.Equal("1-0", Text("score"));
		Assert.True(Obj("goalBanner").GetComponent<SpriteRenderer>().enabled);
		Assert.Single(Engine.Log, l => l.StartsWith("heard goal"));
		// After the 4.5 s goal pause, the ball is back at (2, 0) and the player at (-4, -2).
		Do("wait 4.5");
		Assert.Equal(new Vector2(2, 0), (Vector2)Obj("ball").transform.position);
		Assert.Equal(new Vector2(-4, -2), (Vector2)Obj("player").transform.position);
		Assert.False(Obj("goalBanner").GetComponent<SpriteRenderer>().enabled);
		Assert.Single(Engine.Log, l => l == "heard enemy");
	}

	/// <summary>
	/// A 0-1 loss shows both names and scores and removes the match. It also plays an interstitial
	/// that pays nothing, so bills stay at 25.
	/// </summary>
	[Fact]
	public void ResultShowsBothTeamsAndTheScoreAsksForAnAdAndGoesBackToTheMenu()
	{
		Exhibition(1, 5);
		Play(0, 1);
		Assert.True(Shown("resultPanel"));
		Assert.Equal(("name1", "name5", "0", "1"), (Sprite("team name"), Sprite("opponent name"), Text("team score"), Text("opponent score")));
		Assert.Null(Obj("gameScene(Clone)"));
		Assert.Contains("ad INTERSTITIAL finished, 0 coins earned", Engine.Log);
		Assert.Equal(25, Pref("bills"));
		Do("tap main menu", "wait 1");
		Assert.True(Shown("play"));
		Assert.False(Shown("resultPanel"));
	}

	/// <summary>
	/// Time still runs 0.3 s after pause and has stopped by 0.4 s, with the sound off. Resume
	/// brings both back. Back during play stops time but keeps the sound.
	/// </summary>
	[Fact]
	public void PauseStopsTimeAfterThePanelResumesAndMainMenuEndsTheMatch()
	{
		Exhibition(1, 5);
		Do("tap pause", "wait 0.3");
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("pausePanel"));
		Assert.Equal(0, AudioListener.volume);
		Do("back", "tap resume", "wait 0.4");
		Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
		Do("back", "wait 0.4");
		Assert.Equal((0f, 1f), (Time.timeScale, AudioListener.volume));
		Do("tap main menu");
		Assert.Null(Obj("gameScene(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("play"));
		Assert.NotNull(Obj("soundTrack"));
	}

	/// <summary>
	/// The opponents come in order 2, 3, 4. Three wins at 3 points each give 9 points and comStat
	/// 5, and team 1 ends cyan on the top row (y 2). After continue, the next match is against a
	/// team from outside group A.
	/// </summary>
	[Fact]
	public void CupGroupStagePlaysTheOtherThreeTeamsAndTheTopTwoGoOn()
	{
		NewCup();
		for (int team = 2; team <= 4; team++)
		{
			Assert.Equal(team, Pref("opponent"));
			Play(1, 0);
			Do("tap advance");
			Assert.True(Shown("table"));
			if (team < 4) Do("tap continue", "wait 1.1", "tap tap to start");
		}
		Assert.Equal((5, 9), (Pref("comStat"), Pref("team1score")));
		Assert.True(comTable.pass);
		Assert.Equal(new Color(0, 1, 1), Obj("team1").GetComponent<SpriteRenderer>().color);
		Assert.Equal(2f, Obj("team1").transform.localPosition.y);
		Do("tap continue", "wait 4.1");
		Assert.NotNull(Obj("gameScene(Clone)"));
		Assert.DoesNotContain(Pref("opponent"), new[] { 1, 2, 3, 4 });
	}

	/// <summary>
	/// After the group, the round-of-16 banner shows. A 0-0 at the default 40 s shows "+20" instead
	/// of ending, and one second later the clock reads 0:19, so 20 s were added.
	/// </summary>
	[Fact]
	public void KnockoutBannersNewOpponentsPlus20OnATieAndGameOverOnALoss()
	{
		NewCup();
		for (int team = 2; team <= 4; team++)
		{
			Play(1, 0);
			Do("tap advance", "tap continue", "wait 1.1");
			if (team == 4) Assert.True(Shown("round") && Sprite("round") == "round16");
			Do("wait 3", "tap tap to start");
		}
		Do("wait 40.5");
		Assert.True(Shown("+20"));
		Assert.False(time.timeUp);
		Do("wait 1");
		Assert.Equal("0:19", Text("clock"));
		Play(1, 0);
		Do("tap advance");
		Assert.True(Shown("round") && Sprite("round") == "quarter");
		Do("tap continue", "wait 2.1", "tap tap to start");
		// A knockout loss ends the cup with "gameover" and comStat -1, and returns to the menu 3 s
		// later.
		Play(0, 1);
		Do("tap show result", "tap advance");
		Assert.Equal("gameover", Sprite("round"));
		Assert.Equal(-1, Pref("comStat"));
		Do("wait 3");
		Assert.True(Shown("play"));
		// Three group opponents and two knockout opponents leave five different teams in oppos,
		// none of them team 1.
		var met = PlayerPrefs.GetString("oppos").Split('|');
		Assert.Equal(5, met.Distinct().Count());
		Assert.DoesNotContain("1", met);
		Final(0, 1);
		Assert.Null(Obj("celebrationScene(Clone)"));
		Assert.Equal("gameover", Sprite("round"));
	}

	/// <summary>
	/// A cup loss hides advance and offers a rematch. "try again" costs 2 bills (25 to 23), and a
	/// 0-0 also offers one. With 1 bill the need-credits panel opens, nothing is charged and no
	/// match starts.
	/// </summary>
	[Fact]
	public void ALostCupGameOffersARematchForTwoBills()
	{
		NewCup();
		Play(0, 1);
		Assert.True(Shown("rematchPanel"));
		Assert.False(Shown("advance"));
		Do("tap try again", "wait 1.1");
		Assert.Equal(23, Pref("bills"));
		Assert.NotNull(Obj("gameScene(Clone)"));
		Do("tap tap to start");
		Play(0, 0);
		Assert.True(Shown("rematchPanel"));
		PlayerPrefs.SetInt("bills", 1);
		Do("tap try again");
		Assert.True(Shown("needCreditsPanel"));
		Assert.Equal(1, Pref("bills"));
		Assert.Null(Obj("gameScene(Clone)"));
		Do("tap close need credits", "tap show result", "wait 0.5");
		Assert.True(Shown("advance") && Shown("resultPanel"));
		Assert.Equal("0", Text("team score"));
	}

	/// <summary>
	/// Starting from 49 cups and 40 bills, winning the final opens the celebration. A contact
	/// without the kick buttons keeps face2, and each KickDummy moves on to the next face in oppos,
	/// which must now hold seven entries. After that the dummy slides to x -1, the trophy shows,
	/// cups become 50 and bills rise by 10.
	/// </summary>
	[Fact]
	public void ACupWonCelebratesWithTheTeamsMetThenCountsTheCupAndPays()
	{
		PlayerPrefs.SetInt("bills", 40);
		PlayerPrefs.SetInt("firstTimeReward", 1);
		PlayerPrefs.SetInt("cups", 49);
		Final(1, 0);
		Do("contact ball dummy", "wait 1.1");
		Assert.Equal("face2", Sprite("face"));
		var faces = PlayerPrefs.GetString("oppos").Split('|').Select(n => "face" + n).ToList();
		for (int i = 0; i < 7; i++)
		{
			Assert.Equal(faces[i], Sprite("face"));
			KickDummy();
		}
		Assert.Null(Obj("hit them"));
		Do("wait 3");
		Assert.Equal(-1f, Obj("dummyPlayer").transform.localPosition.x, 1);
		Assert.True(Shown("trophy"));
		Assert.True(Logged("heard anthem") && Logged("achievement unlocked ACHIEVEMENT_ID_PHENOMENON"));
		Assert.Equal((50, 50), (Pref("cups"), Pref("bills")));
		Do("wait 10");
		Assert.Equal("50", Text("cups"));
		Do("tap trophy", "wait 2.1");
		Assert.Null(Obj("celebrationScene(Clone)"));
		Assert.True(Shown("play"));
	}

	/// <summary>
	/// With no saved cup, "load game" shows notload and opens nothing. One group win followed by
	/// the main menu leaves comStat 3, and after a relaunch the table loads with team 1 on score3.
	/// comStat 7 loads as the semi-final.
	/// </summary>
	[Fact]
	public void ACupLeftByTheMainMenuLoadsAgainAfterALaunch()
	{
		Launch(",1");
		Do("tap competition");
		Assert.Equal("notload", Sprite("load game"));
		Do("tap load game");
		Assert.False(Shown("table"));
		Do("tap close competition", "tap competition", "tap new game", "tap group A", "tap team 1", "tap continue", "wait 1.1", "tap tap to start");
		Play(1, 0);
		Do("tap main menu");
		Assert.Equal(3, Pref("comStat"));
		Launch(",1");
		Do("tap competition");
		Assert.Equal("load", Sprite("load game"));
		Do("tap load game", "wait 0.1");
		Assert.True(Shown("table") && Shown("continue"));
		Assert.Equal("score3", Sprite("team1score"));
		PlayerPrefs.SetInt("comStat", 7);
		Launch(",1");
		Do("tap competition", "tap load game", "wait 0.1");
		Assert.True(Shown("round") && Shown("continue"));
		Assert.Equal("semi", Sprite("round"));
	}

	/// <summary>
	/// Team 2 costs 10, so bills drop from 25 to 15. After a relaunch with the saved myTeams, team
	/// 2 shows fadeSprite while team 4 stays locked. With 19 bills, team 4 opens need-credits
	/// instead.
	/// </summary>
	[Fact]
	public void ALockedTeamIsBoughtForTheCostShownOrAsksForBills()
	{
		Launch();
		Do("tap play", "tap group A", "tap team 2");
		Assert.True(Shown("confirmBuyPanel"));
		Assert.Equal("10", Text("cost"));
		Do("tap confirm", "wait 0.5");
		Assert.Equal(15, Pref("bills"));
		Assert.Equal("15", Text("bills"));
		Assert.False(Shown("confirmBuyPanel") || Shown("overlayUI"));
		Launch(PlayerPrefs.GetString("myTeams"));
		Do("tap play", "tap group A");
		Assert.Equal(("fadeSprite", "lockSprite"), (Sprite("team 2"), Sprite("team 4")));
		PlayerPrefs.SetInt("bills", 19);
		Do("tap team 4");
		Assert.True(Shown("needCreditsPanel"));
		Assert.False(Shown("confirmBuyPanel"));
	}

	/// <summary>
	/// The chosen length is drawn white and the others black, with 0:40 as the default. "sound" and
	/// 1:30 store mute 1 and chosentime 3. Mute survives a relaunch, and a second tap of "sound"
	/// clears it.
	/// </summary>
	[Fact]
	public void SoundAndMatchLengthAreSetAndKept()
	{
		Launch();
		Do("tap settings", "wait 0.1");
		Assert.True(Shown("settingsPanel"));
		Assert.Equal(new Color(1, 1, 1), Obj("0:40").GetComponent<SpriteRenderer>().color);
		Do("tap sound", "tap 1:30", "wait 0.1");
		Assert.Equal((1, 3, 0f), (Pref("mute"), Pref("chosentime"), AudioListener.volume));
		Assert.Equal(("off", new Color(1, 1, 1), new Color(0, 0, 0)), (Sprite("sound"), Obj("1:30").GetComponent<SpriteRenderer>().color, Obj("0:40").GetComponent<SpriteRenderer>().color));
		Do("tap close settings", "wait 0.4");
		Assert.Null(Obj("settingsPanel"));
		Assert.True(Shown("settings"));
		Launch();
		Assert.Equal(0, AudioListener.volume);
		Do("tap settings", "wait 0.1", "tap sound");
		Assert.Equal((0, 1f, "on"), (Pref("mute"), AudioListener.volume, Sprite("sound")));
	}

	/// <summary>
	/// Like, rate and report each log one "opened" line, in the order they were tapped.
	/// </summary>
	[Fact]
	public void LikeAndReportPanelsOpenTheirPages()
	{
		Launch();
		Do("tap like icon");
		Assert.True(Shown("likePanel"));
		Do("tap like", "tap rate", "tap close like");
		Assert.False(Shown("likePanel"));
		Do("tap report icon", "tap report", "tap close report");
		Assert.False(Shown("reportPanel"));
		Assert.True(Shown("settings"));
		Assert.Equal(new[] { "opened http://studio.example/ucl2017/like.html", "opened market://details?id=APP_PACKAGE_ID", "opened http://studio.example/ucl2017/contact.php" },
			Engine.Log.Where(l => l.StartsWith("opened")));
	}

	/// <summary>
	/// The box shows on the 3rd, 6th and 12th launches. It does not show on the 9th, after "already
	/// rated", or on the 15th, after "rate now". In total this is 1 launch plus 14 relaunches, so
	/// playCount is 15.
	/// </summary>
	[Fact]
	public void RatePromptOnEveryThirdLaunchUntilRated()
	{
		Do("wait 0.1");
		Assert.False(Shown("rateBox"));
		Launch();
		Assert.False(Shown("rateBox"));
		Launch();
		Assert.True(Shown("rateBox"));
		Do("tap not now");
		Assert.False(Shown("rateBox"));
		Launch(); Launch(); Launch();
		Do("tap already rated");
		Launch(); Launch(); Launch();
		Assert.False(Shown("rateBox"));
		PlayerPrefs.SetInt("rated", 0);
		Launch(); Launch(); Launch();
		Do("tap rate now");
		Assert.True(Logged("opened market://details?id=APP_PACKAGE_ID"));
		Launch(); Launch(); Launch();
		Assert.False(Shown("rateBox"));
		Assert.Equal(15, Pref("playCount"));
	}

	/// <summary>
	/// With Play Games, a tap signs in, reports 7 and shows the board, and the compare skips the
	/// install lines. Without it, a start-up toast appears, and after 4 s a tap shows the
	/// leaderboard-only toast and logs nothing.
	/// </summary>
	[Fact]
	public void LeaderboardWithPlayGamesAndAToastWithout()
	{
		PlayerPrefs.SetInt("cups", 7);
		Launch();
		Do("tap leaderboard");
		Assert.Equal(new[] { "signed in to Play Games", "score 7 reported to LEADERBOARD_ID_TOP_LIST", "leaderboard LEADERBOARD_ID_TOP_LIST: best 7" },
			Engine.Log.Where(l => !l.StartsWith("install")));
		s = new Session(playGames: false);
		Do("wait 0.1");
		Assert.Equal("Google Play Games is required for the leaderboard & the achievements.", Text("toast text"));
		Do("wait 4", "tap leaderboard");
		Assert.Equal("Google Play Games is required for the leaderboard.", Text("toast text"));
		Assert.True(Shown("toast"));
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("signed in") || l.StartsWith("leaderboard"));
	}

	/// <summary>
	/// Pages start at 1, so two swipes left reach 3. Four swipes right would give -1 and stop at 1.
	/// Nine swipes left would give 10 and stop at 8.
	/// </summary>
	[Fact]
	public void PlayerListPagesBySwipeAndBackGoesHome()
	{
		s = new Session(scene: "players");
		Do("swipe left", "swipe left");
		Assert.Equal(3, Obj("playerList").GetComponent<Animator>().GetInteger("List"));
		for (int i = 0; i < 4; i++) Do("swipe right");
		Assert.Equal(1, PlayerList.pageNum);
		for (int i = 0; i < 9; i++) Do("swipe left");
		Assert.Equal(8, PlayerList.pageNum);
		Do("back", "wait 0.1");
		Assert.Null(Obj("playerList"));
		Assert.NotNull(Obj("GLOBAL"));
	}

	/// <summary>
	/// actualStat stays 1 while picking an exhibition team and is 5 while picking for a cup. Each
	/// back returns to the previous list. Back leaves an open settings panel showing, and only back
	/// on the bare menu quits.
	/// </summary>
	[Fact]
	public void BackKeyStepsBackOneMenuAndQuitsFromTheMainMenu()
	{
		Launch(",1");
		Do("tap play", "tap group A", "back");
		Assert.Equal(1, GLOBAL.actualStat);
		Assert.True(Shown("groups") && !Shown("group A teams"));
		Do("tap group A", "tap team 1", "back");
		Assert.Equal(1, GLOBAL.actualStat);
		Assert.True(Shown("pick team") && !Shown("pick opponent"));
		Do("back");
		Assert.True(Shown("play") && !Shown("groups"));
		Do("tap competition", "tap new game", "tap group B", "back");
		Assert.Equal(5, GLOBAL.actualStat);
		Do("tap group A", "tap team 1", "back");
		Assert.Equal(0, GLOBAL.actualStat);
		Assert.True(Shown("play") && !Shown("table"));
		Do("tap settings", "back");
		Assert.True(Shown("settingsPanel"));
		Assert.False(Engine.Quit);
		Do("tap close settings", "back");
		Assert.True(Engine.Quit);
	}
}
