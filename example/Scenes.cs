// The scenes as the engine would load them: home with the menus, players with the list, the
// prefab gameScene and the resource celebrationScene, with every public field the scripts read.
// Placeholder sprites and sounds are named after the field they fill. No game rule lives here.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>What the screen shows of an object: the state of its animator as the scene's controller reads it.</summary>
public class View : Component
{
	/// <summary>
	/// Receives the object carrying the View; Session.Visible hides that object and its subtree
	/// when this returns false. Anim only adds a View when it is given a predicate.
	/// </summary>
	public Func<GameObject, bool> shown;
}

/// <summary>
/// Register must run before Engine.Launch: it names the scenes and builds the two prefabs that Home
/// and the resource loader hand out.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set in Register before any Home call, so continueBtn, the rematch panel and each team
	/// receive the built prefab.
	/// </summary>
	static GameObject gameScene;
	/// <summary>
	/// Shared by every panel; the hide clip lasts 0.3 s and raises onAnimEnd at its very end.
	/// </summary>
	static readonly AnimationClip[] panelClips = {
		new AnimationClip("confirmPanelShow", 0.3f), new AnimationClip("confirmPanelHide", 0.3f, (0.3f, "onAnimEnd")) };

	public static void Register()
	{
		// Scenes are registered as builders, so Home or Players runs again on each launch, while
		// the two prefabs below are built only once here.
		Engine.RegisterScene("home", Home);
		Engine.RegisterScene("players", Players);
		gameScene = Engine.Prefab(GameScene);
		Engine.RegisterResource("celebrationScene", Engine.Prefab(Celebration));
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		// Local position, so children are placed relative to their parent; only active set to
		// false changes the default.
		g.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) g.tag = tag;
		if (!active) g.SetActive(false);
		return g;
	}

	/// <summary>Adds a component and fills its empty sprite and sound fields with placeholders.</summary>
	static T Add<T>(GameObject g) where T : Component, new()
	{
		var c = g.AddComponent<T>();
		foreach (var f in typeof(T).GetFields())
		{
			// Only public fields of exactly these two types that are still null are filled, so a
			// value set by the component's own initializer is kept.
			if (f.FieldType == typeof(Sprite) && f.GetValue(c) == null) f.SetValue(c, new Sprite(f.Name));
			if (f.FieldType == typeof(AudioClip) && f.GetValue(c) == null) f.SetValue(c, new AudioClip(f.Name));
		}
		return c;
	}

	/// <summary>A sprite object that shows itself.</summary>
	static GameObject Art(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
	{
		var g = Obj(name, parent, x, y, tag, active);
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	static Animator Anim(GameObject g, Func<GameObject, bool> shown, params AnimationClip[] clips)
	{
		// Anim(g, null) gives an animator that does not affect visibility; with a predicate the
		// object shows only while it holds.
		var a = g.AddComponent<Animator>();
		a.clips.AddRange(clips);
		if (shown != null) g.AddComponent<View>().shown = shown;
		return a;
	}

	/// <summary>A confirm-style panel, shown while its show clip is the state played.</summary>
	static T Panel<T>(string name, bool active = false) where T : Component, new()
	{
		// Panels sit at the root and start inactive unless asked; they print only while their
		// animator's state is confirmPanelShow, so once the hide clip starts the panel vanishes
		// from Look though it is still active.
		var g = Art(name, null, 0, 0, null, active);
		var panel = Add<T>(g);
		Anim(g, State("confirmPanelShow"), panelClips);
		return panel;
	}

	/// <summary>
	/// Three kinds of visibility: ShowBool follows the "show" bool, Playing holds only while the
	/// clip runs, and State holds as long as that is the current state, even after its clip ends.
	/// </summary>
	static bool ShowBool(GameObject g) { return g.GetComponent<Animator>().GetBool("show"); }
	static Func<GameObject, bool> Playing(string clip) { return g => g.GetComponent<Animator>().Playing(clip); }
	static Func<GameObject, bool> State(string state) { return g => g.GetComponent<Animator>().state == state; }

	static Text Label(string name, GameObject parent, bool announce = false)
	{
		var t = Obj(name, parent).AddComponent<Text>();
		t.announce = announce;
		return t;
	}

	static GameObject UIButton(string name, GameObject parent, Action click)
	{
		var g = Art(name, parent);
		// A UI Button makes the object tappable, and a tap runs the given handler.
		g.AddComponent<Button>().onClick = click;
		return g;
	}

	static void Sound(GameObject g, string clip, bool playing = false)
	{
		var s = g.AddComponent<AudioSource>();
		s.clip = new AudioClip(clip);
		// The playing flag is set directly, without starting playback, so Look reports the sound
		// at once.
		s.isPlaying = playing;
	}

	static Rigidbody2D Body(GameObject g, float mass = 1, float size = 1, bool trigger = false)
	{
		var c = g.AddComponent<Collider2D>();
		// The collider is a size-by-size square; the ball uses 0.5 and mass 0.01 against 1 and 1
		// for the players.
		c.size = new Vector2(size, size);
		c.isTrigger = trigger;
		var rb = g.AddComponent<Rigidbody2D>();
		rb.mass = mass;
		return rb;
	}

	static GameObject TouchButtons(GameObject parent)
	{
		// Four sprites named and tagged l, r, u and s along y −4.2, each with a 1.2 square
		// collider; these are what the "touch" command finds by tag.
		foreach (var (tag, x) in new[] { ("l", -7f), ("r", -5.5f), ("u", 5.5f), ("s", 7f) })
			Art(tag, parent, x, -4.2f, tag).AddComponent<Collider2D>().size = new Vector2(1.2f, 1.2f);
		// Returns the "u" button, which GameScene hands to the player's control script.
		return parent.transform.FindChild("u").gameObject;
	}

	static void Home()
	{
		var global = Obj("GLOBAL");
		Add<GLOBAL>(global);
		Add<GetTeam>(global);

		// Tagged MainCamera so Camera.main finds it, which the "touch" command relies on.
		var cam = Obj("Main Camera", null, 0, 0, "MainCamera");
		cam.AddComponent<Camera>();
		Add<cameraScript>(cam);
		var ui = Add<UIscript>(cam);

		// The settings panel comes first: its time setters store the default time before the
		// settings button turns the panel off.
		var settings = Art("settingsPanel", null, 0, 0);
		Add<settingsPanel>(settings);
		Anim(settings, ShowBool);
		Add<switcher>(Art("sound", settings));
		string[] times = { "0:40", "1:00", "1:30", "2:00" };
		for (int i = 0; i < 4; i++)
			Add<timeSetter>(Art(times[i], settings)).min = i + 1;
		Add<closeSettings>(Art("close settings", settings));

		var bg = Art("bg");
		var overlay = Art("overlay");
		Add<Overlay>(overlay);
		Anim(overlay, ShowBool);

		// The UI root starts inactive, so it and its children stay out of Look until it is
		// activated; loadingScript holds a reference to it.
		var UI = Obj("UI", null, 0, 0, null, false);
		Add<loadingScript>(Art("loading")).UI = UI;
		ui.billTxt = Label("bills", UI);
		ui.cupTxt = Label("cups", UI);
		var line = Art("levelLine", UI);
		var levelLine = Add<LevelLine>(line);
		Anim(line, State("levelLineShow"), new AnimationClip("levelLineShow", 0.5f, (0.5f, "onShowEnd")), new AnimationClip("levelLineHide", 0.5f, (0.5f, "onHideEnd")));
		levelLine.fillLineImg = Obj("fill", line).AddComponent<Image>();
		levelLine.txt = Label("notice", line);
		var particles = Obj("billsParticles", UI, 0, 0, null, false);
		particles.AddComponent<ParticleSystem>();
		ui.billsParticles = Add<particlesObject>(particles);

		var toastObj = Art("toast");
		var toast = Add<Toast>(toastObj);
		// The toast shows only while ToastShow runs, 2.5 s after each start.
		Anim(toastObj, Playing("ToastShow"), new AnimationClip("ToastShow", 2.5f));
		toast.txt = Label("toast text", toastObj, true);

		var overlayUIObj = Art("overlayUI", null, 0, 0, null, false);
		var overlayUI = Add<OverlayUI>(overlayUIObj);
		Anim(overlayUIObj, State("overlayUIshow"), new AnimationClip("overlayUIshow", 0.3f), new AnimationClip("overlayUIhide", 0.3f, (0.3f, "onAnimEnd")));

		var icons = Obj("icons", null, 0, 0, "x");
		var iconsScript = Add<iconsMenu>(icons);
		Anim(icons, ShowBool);
		iconsScript.bg = bg;
		iconsScript.levelLine = levelLine;
		var settingsIcon = Add<settingsBtn>(Art("settings", icons));
		settingsIcon.settPanel = settings;
		Add<likeBtn>(Art("like icon", icons));
		Add<showReport>(Art("report icon", icons));
		Add<LBScript>(Art("leaderboard", icons)).toast = toast;
		var freeBills = Art("free bills", icons);
		var freeBillsBtn = Add<FreeCreditsBtn>(freeBills);
		// Ten digit sprites named nums0 to nums9, plus two child renderers d and u.
		freeBillsBtn.nums = Enumerable.Range(0, 10).Select(i => new Sprite("nums" + i)).ToArray();
		freeBillsBtn.d = Art("d", freeBills).GetComponent<SpriteRenderer>();
		freeBillsBtn.u = Art("u", freeBills).GetComponent<SpriteRenderer>();

		var play = Art("play", null, 0, 0, "x");
		Add<playBtn>(play);
		Anim(play, ShowBool);
		var competition = Art("competition", null, 0, 0, "x");
		var competitionScript = Add<competitionBtn>(competition);
		Anim(competition, ShowBool);
		var comPanelObj = Art("comPanel");
		Add<comPanel>(comPanelObj);
		Anim(comPanelObj, ShowBool);
		Add<newGameBtn>(Art("new game", comPanelObj));
		Add<closeLike>(Art("close competition", comPanelObj));
		var load = Art("load game", comPanelObj);
		var loadScript = Add<loadgameBtn>(load);
		competitionScript.loadBtn = load;

		var pickTeamObj = Art("pick team", null, 0, 0, "x");
		Add<pickTeam>(pickTeamObj);
		Anim(pickTeamObj, ShowBool);
		var pickOpponentObj = Art("pick opponent", null, 0, 0, "x");
		Add<pickOpponent>(pickOpponentObj);
		Anim(pickOpponentObj, ShowBool);

		var groupsObj = Obj("groups", null, 0, 0, "x");
		Add<groups>(groupsObj);
		Anim(groupsObj, ShowBool);
		Action<GameObject>[] groupClicks = {
			g => Add<groupAClick>(g), g => Add<groupBClick>(g), g => Add<groupCClick>(g), g => Add<groupDClick>(g),
			g => Add<groupEClick>(g), g => Add<groupFClick>(g), g => Add<groupGClick>(g), g => Add<groupHClick>(g) };
		// Index 0 is never filled, so team n sits at index n; group i holds teams 4i+1 to 4i+4,
		// e.g. group C (i 2) holds teams 9 to 12.
		var teams = new teamSelect[33];
		for (int i = 0; i < 8; i++)
		{
			var group = Art("group " + (char)('A' + i), groupsObj);
			groupClicks[i](group);
			// The group gets an animator but no View, so the group button always shows; only its
			// team list hides.
			Anim(group, null);
			var inside = Obj("group " + (char)('A' + i) + " teams", group);
			// Reads the group's animator, one level up, so a group's teams show only while that
			// group has "show" set.
			inside.AddComponent<View>().shown = g => ShowBool(g.transform.parent.gameObject);
			for (int n = i * 4 + 1; n <= i * 4 + 4; n++)
			{
				teams[n] = Add<teamSelect>(Art("team " + n, Obj("team " + n, inside)));
				// Cost rises by 5 within each group: teams 9, 10, 11 and 12 cost 5, 10, 15 and 20.
				teams[n].cost = 5 * (1 + (n - 1) % 4);
			}
		}

		var tableObj = Obj("table");
		var table = Add<comTable>(tableObj);
		Anim(tableObj, ShowBool);
		table.team1 = Art("team1", tableObj); table.team2 = Art("team2", tableObj);
		table.team3 = Art("team3", tableObj); table.team4 = Art("team4", tableObj);
		table.team1score = Art("team1score", tableObj); table.team2score = Art("team2score", tableObj);
		table.team3score = Art("team3score", tableObj); table.team4score = Art("team4score", tableObj);
		table.globals = global;
		loadScript.table = tableObj;

		var continueObj = Art("continue");
		var continueScript = Add<continueBtn>(continueObj);
		// Shows only while the animator's "stat" integer is 1; Look leaves "stat" itself out.
		Anim(continueObj, g => g.GetComponent<Animator>().GetInteger("stat") == 1);
		continueScript.bg = bg;
		continueScript.gameScene = gameScene;

		var round = Art("round");
		Add<Round>(round);
		Anim(round, ShowBool);

		var soundTrack = Obj("soundTrack", null, 0, 0, "x");
		// The soundtrack counts as playing from the start.
		Sound(soundTrack, "soundtrack", true);

		var resultObj = Obj("resultPanel");
		var result = Add<resultPanel>(resultObj);
		Anim(resultObj, ShowBool);
		result.team = Art("team name", resultObj);
		result.opponent = Art("opponent name", resultObj);
		result.teamScore = Label("team score", resultObj).gameObject;
		result.opponentScore = Label("opponent score", resultObj).gameObject;
		result.globals = global;
		result.bg = bg;
		result.soundTrack = soundTrack;
		Add<advanceBtn>(Art("advance", resultObj)).table = tableObj;
		Art("separator", resultObj);
		Add<mainMenuBtn>(Art("main menu", resultObj)).table = tableObj;

		// Unlike the other panels this one starts active, though it still prints only in the
		// confirmPanelShow state.
		var free = Panel<FreeCredits>("freeCreditsPanel", true);
		var freeObj = free.gameObject;
		free.loadingSpinner = Art("spinner", freeObj, 0, 0, null, false);
		free.toast = toast;
		free.uiScript = ui;
		free.overlayUI = overlayUI;
		UIButton("watch video", freeObj, free.onWatchVideoClick);
		UIButton("complete task", freeObj, free.onCompleteTaskClick);
		UIButton("close free bills", freeObj, free.onCloseClick);
		// Panels reach each other through these fields: rematch leads to need credits, and need
		// credits leads to free credits.
		freeBillsBtn.freeCreditsPanel = free;

		var need = Panel<NeedCreditsPanel>("needCreditsPanel");
		var needObj = need.gameObject;
		need.overlayUI = overlayUI;
		need.freeCreditsPanel = free;
		UIButton("get free bills", needObj, need.onFreeCreditsClick);
		UIButton("close need credits", needObj, need.onCloseClick);

		var rematch = Panel<RematchPanel>("rematchPanel");
		var rematchObj = rematch.gameObject;
		rematch.uiScript = ui;
		rematch.resPanel = result;
		rematch.gameScene = gameScene;
		rematch.needCreditsPanel = need;
		UIButton("try again", rematchObj, rematch.onTryAgainClick);
		UIButton("show result", rematchObj, rematch.onContinueClick);
		result.rematchPanel = rematch;

		var confirm = Panel<ConfirmBuyPanel>("confirmBuyPanel");
		var confirmObj = confirm.gameObject;
		confirm.costTxt = Label("cost", confirmObj);
		confirm.uiScript = ui;
		confirm.overlayUI = overlayUI;
		UIButton("confirm", confirmObj, confirm.onConfirmClick);
		UIButton("cancel", confirmObj, confirm.onCloseClick);

		// Skip(1) passes over the empty index 0; the teams are wired here because the confirm and
		// need panels they use are built after the group loop.
		foreach (var team in teams.Skip(1))
		{
			team.globals = global;
			team.table = tableObj;
			team.bg = bg;
			team.gameScene = gameScene;
			team.confirmPanel = confirm;
			team.needCreditsPanel = need;
		}

		var likeObj = Art("likePanel");
		Add<likePanel>(likeObj);
		Anim(likeObj, ShowBool);
		Add<like>(Art("like", likeObj));
		Add<rate>(Art("rate", likeObj));
		Add<closeLike>(Art("close like", likeObj));
		var reportObj = Art("reportPanel");
		Add<reportPanel>(reportObj);
		Anim(reportObj, ShowBool);
		Add<reportBtn>(Art("report", reportObj));
		Add<closeLike>(Art("close report", reportObj));

		var rateBox = Art("rateBox");
		Add<rateBoxIco>(Art("rate now", rateBox));
		Add<rateBoxNotNow>(Art("not now", rateBox));
		Add<AlreadyRated>(Art("already rated", rateBox));
	}

	static GameObject GameScene()
	{
		var root = Obj("gameScene");
		var ball = Art("ball", root, -2, 0, "ball");
		// Body adds a Collider2D and a Rigidbody2D, so the "contact" command can join the ball
		// with any named object.
		var ballRB = Body(ball, 0.01f, 0.5f);
		Add<ball>(ball);

		var player = Art("player", root, -4, -2);
		Body(player);
		var control = Add<playerControl>(player);
		var boot = Art("bootContainer1", player, 0.4f, -0.4f, "boot");
		boot.AddComponent<Collider2D>();
		Add<shoot>(boot);
		Anim(boot, null);
		var headObj = Art("head", player, 0, 0.6f);
		headObj.AddComponent<Collider2D>().isTrigger = true;
		var head = Add<head>(headObj);
		// header1 lasts 0.5 s, raising endHit at 0.3 s and allowHit at its end.
		Anim(headObj, null, new AnimationClip("header1", 0.5f, (0.3f, "endHit"), (0.5f, "allowHit")));
		head.ballRB = ballRB;
		control.playerHead = head;

		var enemyObj = Art("enemy", root, 4, -1.9f);
		Body(enemyObj);
		Add<enemy>(enemyObj);
		Sound(enemyObj, "enemy");
		var foot = Art("enemyFoot", enemyObj, -0.4f, -0.4f, "bootEnemy");
		foot.AddComponent<Collider2D>();
		Add<enemyFoot>(foot);
		Anim(foot, null);
		Add<enemyHead>(Art("enemyFace", enemyObj, 0, 0.6f));

		Add<goal>(Art("goalBanner", root)).player = player;
		var scorePanel = Art("scorePanel", root, 0, 4);
		var score = Obj("score", scorePanel);
		score.AddComponent<GUIText>().text = "0-0";
		Add<Score>(score);
		var left = Obj("leftGoal", root, -8.5f, -1);
		// Both goal areas are trigger colliders at x −8.5 and 8.5, sharing one score object.
		left.AddComponent<Collider2D>().isTrigger = true;
		Add<Lgoaldetec>(left).scoreText = score;
		var right = Obj("rightGoal", root, 8.5f, -1);
		right.AddComponent<Collider2D>().isTrigger = true;
		Add<Rgoaldetec>(right).scoreText = score;

		var plus = Art("+20", root);
		Add<plus20>(plus);
		// "+20" shows only while its 1 s clip plays.
		Anim(plus, Playing("plus20-nor"), new AnimationClip("plus20-nor", 1f));
		var clock = Obj("clock", scorePanel);
		clock.AddComponent<GUIText>();
		Sound(clock, "whistle");
		var time = Add<time>(clock);
		time.scorePanelRendrer = scorePanel.GetComponent<SpriteRenderer>();
		time.p20 = plus;

		Add<startCountDown>(Art("tap to start", root));
		Add<pauseBtn>(Art("pause", root));
		var pause = Art("pausePanel", root);
		Add<pausepanel>(pause);
		Anim(pause, ShowBool);
		Add<resumeBtn>(Art("resume", pause));
		Add<pauseMainMenu>(Art("main menu", pause)).timeGO = clock;

		control.btn = TouchButtons(root);
		// This ground is tagged "g" at y −2.6, while the celebration ground is tagged "ground" at
		// y −2.8.
		Art("ground", root, 0, -2.6f, "g").AddComponent<Collider2D>().size = new Vector2(18, 0.4f);
		Add<playerBanner>(Art("playerBanner", root));
		Add<enemyBanner>(Art("enemyBanner", root));
		return root;
	}

	static GameObject Celebration()
	{
		// Built once by Register and stored as the resource "celebrationScene".
		var root = Obj("celebrationScene");
		Art("ground", root, 0, -2.8f, "ground").AddComponent<Collider2D>().size = new Vector2(18, 0.4f);
		var ball = Art("ball", root, -2, 0, "ball");
		Body(ball, 0.01f, 0.5f);
		Add<DummyBall>(ball);

		var playerObj = Art("dummyPlayer", root, -5, -2.362f);
		Body(playerObj);
		// The crowd sound counts as playing from the start.
		Sound(playerObj, "crowd", true);
		Anim(playerObj, null);
		var player = Add<dummyPlayer>(playerObj);
		var boot = Art("boot", playerObj, 0.4f, -0.4f, "boot");
		boot.AddComponent<Collider2D>();
		player.foot = Add<shoot>(boot);
		Anim(boot, null);

		var dummyObj = Art("dummy", root, 3, -2);
		Body(dummyObj);
		Sound(dummyObj, "dummy down");
		var dummy = Add<DummyScript>(dummyObj);
		dummy.head = Art("face", dummyObj, 0, 0.6f).GetComponent<SpriteRenderer>();
		dummy.player = playerObj;
		var buttons = Obj("buttons", root);
		TouchButtons(buttons);
		// The dummy gets the whole container of touch buttons, while GameScene hands only "u" to
		// its player.
		dummy.btns = buttons;
		dummy.hitThem = Art("hit them", root, 0, 3);

		// The trophy starts inactive and, once active, shows only while its animator is in the
		// trophyMainMenu state.
		var trophy = Art("trophy", root, 0, 1, null, false);
		player.trophy = trophy;
		player.trophyMainMenu = Add<mainMenuTrophy>(trophy);
		Anim(trophy, State("trophyMainMenu"), new AnimationClip("trophyMainMenu", 1f));
		return root;
	}

	static void Players()
	{
		// The players scene has only a camera and the list, whose animator has no View, so it
		// always shows.
		Obj("Main Camera", null, 0, 0, "MainCamera").AddComponent<Camera>();
		var list = Art("playerList");
		Add<PlayerList>(list);
		Anim(list, null);
	}
}
