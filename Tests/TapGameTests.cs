// The tap game, auto tap, stats, opening and scene changes, save flags, the UI animation helpers,
// music, frame rate and screen size.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers the tap game and the smaller shared behaviours: scene loads, save flags, animation
/// helpers, music, frame rate and screen size. Objects are built inactive where start-up must see
/// wired fields, then activated, and time advances only through Host.Frame and Host.Run, which step
/// about 60 frames a second, as the auto-tap and frame-rate checks show. Taps given as 960 - y
/// address the 640 × 960 screen from the top.
/// </summary>
public class TapGameTests : Scene
{
	/// <summary>
	/// Builds the tap game inactive so its start sees every label and the animator wired, then
	/// activates it.
	/// </summary>
	private static GameManager TapGame()
	{
		GameObject root = Obj("GameManager");
		root.SetActive(false);
		GameManager game = root.AddComponent<GameManager>();
		game.playerAnim = Add<Animator>("player", root);
		game.healthNum = Add<UILabel>("health", root);
		game.healthGage = Add<UISprite>("healthGage", root);
		game.coinNum = Add<UILabel>("coins", root);
		game.levelNow = Add<UILabel>("level", root);
		game.levelPrice = Add<UILabel>("price", root);
		root.SetActive(true);
		return game;
	}

	[Fact]
	public void TapsAddCoinsWearHealthAndPickTheRunAnimation()
	{
		GameManager game = TapGame();
		UIButtonClick button = Add<UIButtonClick>("playerButton");
		Host.Frame();
		// One tap at level 1 gives a coin and wears health by one step, 10000 to 9999, shown as
		// "99.99%".
		button.ClickPlayer();
		Host.Frame();
		Assert.Equal(new[] { "*1", "99.99%" }, new[] { game.coinNum.text, game.healthNum.text });
		Assert.Equal(9999, PlayerPrefs.GetFloat("health"));

		// Six taps in the first second run at speed 1, two in the next at 0.33, and a second with
		// none stops the run.
		for (int i = 0; i < 6; i++) button.ClickPlayer();
		Host.Run(1.1f);
		Assert.True(game.playerAnim.GetBool("Run"));
		Assert.Equal(1f, game.playerAnim.speed);
		button.ClickPlayer();
		button.ClickPlayer();
		Host.Run(1.1f);
		Assert.Equal(0.33f, game.playerAnim.speed);
		Host.Run(1.1f);
		Assert.False(game.playerAnim.GetBool("Run"));
	}

	[Fact]
	public void LevelUpNeedsMoreCoinsThanThePriceAndSaboriRestoresHealth()
	{
		PlayerPrefs.SetInt("coin", 500);
		GameManager game = TapGame();
		Host.Frame();
		Assert.Equal("j*500", game.levelPrice.text);
		// Exactly the price of 500 is not enough; with 501 the level rises and 501 - 500 = 1 coin
		// is saved.
		game.LevelUp();
		Assert.Equal(1, game.level);
		game.coin = 501;
		game.LevelUp();
		Assert.Equal(new[] { 2, 1 }, new[] { PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("coin") });
		Assert.Equal(new[] { "*2", "j*1000" }, new[] { game.levelNow.text, game.levelPrice.text });

		game.SetClick(1);
		game.SetSabori(0.5f);
		Assert.Equal("99.98", game.GetHealth());
		// SetSabori(2) fills health back to 10000 and no further.
		game.SetSabori(2f);
		Assert.Equal(10000, PlayerPrefs.GetFloat("health"));
		// At full health sabori adds nothing, so the next tap still wears one step per level.
		game.SetSabori(2f);
		game.SetClick(1);
		Assert.Equal(9998, PlayerPrefs.GetFloat("health"));
	}

	[Fact]
	public void OneGameManagerSurvivesSceneLoadsAndItsDebugResetClearsTheSave()
	{
		GameManager game = TapGame();
		game.DEBUG = true;
		// Loading a scene keeps the first GameManager; the copy built after it is destroyed, so
		// the Unity null check on it is true.
		Application.LoadLevel("next");
		Host.Frame();
		GameManager copy = TapGame();
		Host.Frame();
		Assert.True(copy == null && game != null);
		Assert.Same(game, GameManager.instance);
		Assert.Same(game.gameObject, GameObject.Find("GameManager"));

		game.coin = 5;
		PlayerPrefs.SetInt("level", 3);
		// The debug reset button, 128 px below the top, zeroes the coins in the save and in
		// memory, resets level to 1 and refills health.
		Host.Tap(250, 960 - 128);
		Assert.Equal(new[] { 0, 1, 0 }, new[] { PlayerPrefs.GetInt("coin"), PlayerPrefs.GetInt("level"), game.coin });
		Assert.Equal(10000, PlayerPrefs.GetFloat("health"));
	}

	[Fact]
	public void AutoButtonTapsThePlayerWhileItsTimeLasts()
	{
		GameManager game = TapGame();
		Add<AutoClickManager>("AutoClickManager");
		UIButtonAuto auto = Add<UIButtonAuto>("autoButton");
		auto.setTime = 1;
		Host.Frame();
		// AutoClickManager counts setTime down by deltaTime and taps once a frame while it is
		// above 0: about 60 frames in 1 s, plus one if the summed deltaTime falls just short of 1,
		// hence 60 or 61 coins.
		auto.Auto();
		Host.Run(1.5f);
		Assert.InRange(game.coin, 60, 61);
		int coins = game.coin;
		Host.Run(1);
		// Once the time is spent, another second adds no coins.
		Assert.Equal(coins, game.coin);
	}

	[Fact]
	public void StatsScreenSwapsWithHomeAndShowsTheTotals()
	{
		PlayerPrefs.SetInt("level", 5);
		PlayerPrefs.SetInt("totalGold", 1234);
		PlayerPrefs.SetInt("totalHero", 56);
		PlayerPrefs.SetInt("totalTime", 8100);
		PlayerPrefs.SetInt("charaGetNew02", 1);
		GameObject home = Obj("home");
		GameObject stats = Obj("stats");
		stats.SetActive(false);
		StatsDirector director = stats.AddComponent<StatsDirector>();
		director.mapSprite = Add<UISprite>("map", stats);
		UILabel[] labels = Enumerable.Range(0, 6).Select(i => Add<UILabel>("label" + i, stats)).ToArray();
		director.ningenLabel = labels[0];
		director.mazokuLabel = labels[1];
		director.goldLabel = labels[2];
		director.heroLabel = labels[3];
		director.timeLabel = labels[4];
		director.compLabel = labels[5];
		// Thirty sets start hidden; only the one whose charaGetNew key is saved, set 2, is shown.
		director.charaSets = Enumerable.Range(0, 30).Select(i => Obj("set" + i, stats)).ToArray();
		foreach (GameObject set in director.charaSets) set.SetActive(false);
		Add<TotalTimeManager>("totalTime");
		Animation wipe = Add<Animation>("wipe");
		UIButtonStats open = Add<UIButtonStats>("statsButton", home);
		UIButtonStats back = Add<UIButtonStats>("backButton", stats);
		foreach (UIButtonStats button in new[] { open, back })
		{
			button.wipeAnim = wipe;
			button.wipeInAnimName = "in";
			button.wipeOutAnimName = "out";
			button.uiStats = stats;
			button.uiHome = home;
			button.eipeTime = 0.5f;
		}
		back.isBackButton = true;

		open.SendMessage("OnClick");
		Host.Run(0.6f);
		Assert.True(stats.activeSelf);
		Assert.Equal(2000, home.transform.localPosition.x);
		// Level 5 fills the map to 0.575; 8100 s shows as "2:15" (2 × 3600 + 15 × 60) and the gold
		// total uses en-US grouping.
		Assert.Equal(0.575f, director.mapSprite.fillAmount, 4);
		Assert.Equal(new[] { "58%", "42%", "1,234", "56", "2:15", "58%" }, labels.Select(l => l.text));
		Assert.Equal(new[] { 2 }, Enumerable.Range(0, 30).Where(i => director.charaSets[i].activeSelf));

		back.SendMessage("OnClick");
		Host.Run(0.6f);
		Assert.False(stats.activeSelf);
		Assert.Equal(0, home.transform.localPosition.x);
		// Each button plays its wipe in and out, four names for one visit and return.
		Assert.Equal(new[] { "in", "out", "in", "out" }, wipe.played);

		PlayerPrefs.SetInt("level", 9);
		stats.SetActive(true);
		// Level 9 is full: 100%, 0% and complete.
		Assert.Equal(new[] { "100%", "0%", "100%" }, new[] { labels[0].text, labels[1].text, labels[5].text });
		Host.Run(40);
		Host.Pause(true);
		// TotalTimeManager has run 0.6 + 0.6 + 40 = 41.2 s, saved as 8100 + 41 = 8141 on pause.
		Assert.Equal(8141, PlayerPrefs.GetInt("totalTime"));
		// After a resume the stats count the session's seconds once.
		Host.Pause(false);
		stats.SetActive(false);
		stats.SetActive(true);
		Assert.Equal("2:15", labels[4].text);
		Host.Run(1);
		Host.Quit();
		// One more second adds 1, not the whole session again: 8142.
		Assert.Equal(8142, PlayerPrefs.GetInt("totalTime"));
	}

	[Fact]
	public void OpeningIsSkippedOnceSeenAndTapsLoadTheNextScene()
	{
		OpeningManager opening = Opening("title", false);
		Host.Frame();
		// Until the opening has been seen, nothing loads by itself; a tap saves opening = 1, plays
		// the wipe and loads the next scene between 0.3 and 0.4 s.
		Assert.Equal("", Application.loadedLevelName);
		opening.TapScreen();
		Assert.Equal(1, PlayerPrefs.GetInt("opening"));
		Assert.Equal(new[] { "wipe" }, opening.wipeAnim.played);
		Host.Run(0.3f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal("title", Application.loadedLevelName);

		// With debug on, the seen opening still does not load within a frame; without it, a seen
		// opening loads its next scene at once.
		Opening("debugNext", true);
		Host.Frame();
		Assert.Equal("title", Application.loadedLevelName);
		Opening("home", false);
		Host.Frame();
		Assert.Equal("home", Application.loadedLevelName);

		Add<CalneniaTapToSkip>("skip").nextScene = "skipped";
		Host.Tap(10, 10);
		Assert.Equal("skipped", Application.loadedLevelName);

		UINextScene next = Add<UINextScene>("nextButton");
		next.delayTime = 0.5f;
		next.sceneName = "stage";
		next.SendMessage("OnClick");
		// UINextScene waits its delayTime of 0.5 s before loading.
		Host.Run(0.4f);
		Assert.Equal("skipped", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("stage", Application.loadedLevelName);
	}

	private static OpeningManager Opening(string next, bool debug)
	{
		GameObject root = Obj("opening");
		root.SetActive(false);
		OpeningManager opening = root.AddComponent<OpeningManager>();
		opening.nextSceneName = next;
		opening.debug = debug;
		opening.wipeAnim = root.AddComponent<Animation>();
		opening.wipeAnimName = "wipe";
		root.SetActive(true);
		return opening;
	}

	[Fact]
	public void SaveFlagsAreWrittenShownAndOpenedOrClosedByTheDebugButtons()
	{
		PlayerPrefs.SetInt("b", 5);
		PlayerPrefs.SetInt("c", 7);
		CalneniaFlagOn on = Add<CalneniaFlagOn>("flagOn");
		on.flagName = "a";
		on.flagInput = 3;
		ResetSaveData reset = Add<ResetSaveData>("reset");
		reset.saveName = "b";
		UILabel label = Add<UILabel>("label");
		label.gameObject.AddComponent<UILabelPrefs>().saveData = "c";
		CalneniaFlagDebug debug = Add<CalneniaFlagDebug>("debug");
		debug.debugMode = true;
		debug.saveData = new[] { "x", "y" };
		Host.Frame();
		// On the first frame the flag writer sets a to 3, the reset clears b, and the label shows
		// c.
		Assert.Equal(new[] { 3, 0 }, new[] { PlayerPrefs.GetInt("a"), PlayerPrefs.GetInt("b") });
		Assert.Equal("7", label.text);

		// The debug buttons set every listed flag to 1, or back to 0.
		Host.Tap(10, 50);
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("x"), PlayerPrefs.GetInt("y") });
		Host.Tap(10, 150);
		Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("x"), PlayerPrefs.GetInt("y") });
	}

	[Fact]
	public void CollectingGameDebugButtonsAddCoinsMaxOutAndReset()
	{
		HomeScreen home = new HomeScreen();
		home.director.DEBUG = true;
		home.root.SetActive(true);
		Host.Frame();
		// The three debug buttons, 332, 232 and 132 px from the top, add 10000 exp, max out at
		// level 29, and reset the save with gemFlag back to 13 filled slots.
		Host.Tap(150, 960 - 332);
		Assert.Equal(10000, PlayerPrefs.GetInt("exp"));
		Host.Tap(150, 960 - 232);
		Assert.Equal(new[] { 0, 29, 29, 50 }, new[] { "exp", "level", "comp", "charaGet29" }.Select(k => PlayerPrefs.GetInt(k)));
		Host.Tap(150, 960 - 132);
		Assert.Equal(new[] { 0, 0, 0, 13, 0 }, new[] { "exp", "level", "charaGet29", "gemFlag", "opening" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void AnimationHelpersPlayDelayToggleAndDestroy()
	{
		Animation window = Add<Animation>("window");
		UIPlayAnim play = Add<UIPlayAnim>("playButton");
		play.obj = window.gameObject;
		play.animationName = "pop";
		UISubWindowOpen sub = Add<UISubWindowOpen>("subButton");
		sub.flagName = "sub";
		sub.openAnimName = "open";
		sub.closeAnimName = "close";
		sub.animObj = window.gameObject;
		GameObject queued = Obj("queued");
		queued.SetActive(false);
		Animation queue = queued.AddComponent<Animation>();
		queued.AddComponent<NextAnimPlay>().nextAnim = new[] { "a", "b" };
		Animation delayed = Add<Animation>("delayed");
		delayed.gameObject.AddComponent<UIDelayAnim>().delayTime = 0.5f;
		Animation back0 = Add<Animation>("back0");
		Animation back1 = Add<Animation>("back1");
		back1.enabled = false;
		UIMultiBackButton multi = Add<UIMultiBackButton>("multiBack");
		multi.animationList = new[]
		{
			new UIMultiBackButton.MultiBackAnimations { animObj = back0.gameObject, animName = "back0" },
			new UIMultiBackButton.MultiBackAnimations { animObj = back1.gameObject, animName = "back1" },
		};
		UIBackAnimSet set = Add<UIBackAnimSet>("setBack");
		set.backButtonObj = multi.gameObject;
		set.animNumber = 1;
		UISprite pattern = Add<UISprite>("pattern");
		UISpritePatternAnimation patternAnim = pattern.gameObject.AddComponent<UISpritePatternAnimation>();
		patternAnim.spriteName = new[] { "p0", "p1" };
		patternAnim.spriteTime = new[] { 0.2f, 0.2f };
		UIButtonDisable disable = Add<UIButtonDisable>("disable");
		disable.disableObj = Obj("popup");
		calneniaDelayActive delayActive = Add<calneniaDelayActive>("delayActive");
		delayActive.delayTime = 0.5f;
		delayActive.obj = Obj("late");
		delayActive.obj.SetActive(false);
		AudioSource sound = Add<AudioSource>("sound");
		sound.gameObject.AddComponent<calneniaDelaySound>().delayTime = 0.5f;
		Add<calneniaAutoDestroy>("shortLived").destroyTime = 0.5f;
		CoinEffControl coin = Add<CoinEffControl>("coin");

		queued.SetActive(true);
		play.SendMessage("OnClick");
		sub.WindowOpen();
		sub.WindowOpen();
		sub.WindowOpen();
		sub.WindowClose();
		// WindowOpen alternates: three calls and a close record open, close, open, close and leave
		// flag sub at 0.
		Assert.Equal(new[] { "pop", "open", "close", "open", "close" }, window.played);
		Assert.Equal(0, PlayerPrefs.GetInt("sub"));
		// UIBackAnimSet picks entry 1, so the back button plays only back1 and enables its
		// disabled Animation.
		set.SendMessage("OnClick");
		multi.SendMessage("OnClick");
		Assert.True(back1.enabled);
		Assert.Equal(new[] { "back1" }, back1.played);
		Assert.Empty(back0.played);
		disable.SendMessage("OnClick");
		Assert.False(disable.disableObj.activeSelf);

		// At 0.3 s the queue has played a then b and the pattern, 0.2 s a sprite, shows p1;
		// nothing delayed by 0.5 s has happened.
		Host.Run(0.3f);
		Assert.Equal(new[] { "a", "b" }, queue.played);
		Assert.Equal("p1", pattern.spriteName);
		Assert.True(!delayActive.obj.activeSelf && !sound.isPlaying && delayed.played.Count == 0 && GameObject.Find("shortLived") != null);
		Host.Run(0.3f);
		// By 0.6 s the pattern has wrapped to p0 and every 0.5 s delay has fired.
		Assert.Equal("p0", pattern.spriteName);
		Assert.True(delayActive.obj.activeSelf && sound.isPlaying && GameObject.Find("shortLived") == null);
		Assert.Equal(new[] { "default" }, delayed.played);
		Host.Run(1);
		// The coin effect has destroyed itself within 1.6 s.
		Assert.True(coin == null);
	}

	[Fact]
	public void OneMusicObjectIsKeptAcrossSceneLoadsAndTakesThePitch()
	{
		for (int scene = 0; scene < 2; scene++)
		{
			GameObject prefabs = Obj("prefabs");
			prefabs.SetActive(false);
			Add<calneniaBGMSpawn>("bgmSpawn").bgmObj = Add<AudioSource>("_BGM", prefabs).gameObject;
			Add<calneniaBGMPitchSet>("pitch").newPitch = 0.5f + scene;
			Host.Frame();
			Application.LoadLevel("next");
			Host.Frame();
		}
		GameObject music = GameObject.Find("_BGM(Clone)");
		// The second scene's spawn keeps the one surviving music object, which takes the second
		// pitch, 0.5 + 1.
		Assert.Equal(1.5f, music.GetComponent<AudioSource>().pitch);
		Object.Destroy(music);
		Host.Frame();
		Assert.True(GameObject.Find("_BGM(Clone)") == null);
	}

	[Fact]
	public void FrameRateAndScreenSizeAreSetAndShown()
	{
		Add<SetFPS>("fps").fps = 30;
		GUIText fpsText = Add<GUIText>("fpsText");
		fpsText.gameObject.AddComponent<ShowFPS>();
		calneniaCheckScreenSize size = Add<calneniaCheckScreenSize>("size");
		size.widthText = Add<GUIText>("width");
		size.heightText = Add<GUIText>("height");
		Host.Run(0.6f);
		Assert.Equal(30, Application.targetFrameRate);
		// SetFPS sets targetFrameRate to 30, yet the shown rate is read as about 60 frames a
		// second.
		Assert.InRange(float.Parse(fpsText.text), 55, 65);
		Assert.Equal(new[] { "640", "960" }, new[] { size.widthText.text, size.heightText.text });
	}
}
