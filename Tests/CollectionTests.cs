// Collecting characters, level up, the ending unlock, the collection screen, customization and
// the ending screen.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the collecting game's screens through Host frames and checks the saved PlayerPrefs keys
/// and the wired objects they change. Each test builds its objects inactive, wires every field,
/// then activates the root, so starting code sees a complete screen. Taps go through Host.Press and
/// Release or HomeScreen.Touch, buttons through SendMessage("OnClick"), and SavedTimeAgo fakes the
/// time that refills empty slots. Scene's constructor gives each test a fresh data path.
/// </summary>
public class CollectionTests : Scene
{
	/// <summary>
	/// Stores the save time as DateTime ticks in a string under "gemTime", pushed back by the given
	/// seconds, so the next frame counts that much time as passed.
	/// </summary>
	private static void SavedTimeAgo(double seconds)
	{
		PlayerPrefs.SetString("gemTime", DateTime.Now.AddSeconds(-seconds).Ticks.ToString());
	}

	[Fact]
	public void CollectCapturesASlotOnceAndRefillsFromSavedTime()
	{
		HomeScreen home = new HomeScreen();
		home.root.SetActive(true);
		Host.Run(1);
		// On a fresh save all 13 slots start filled with character "01" from the first atlas.
		Assert.All(home.director.gems, g => Assert.True(g.touchOK && g.charaSprite.spriteName == "01" && g.charaSprite.atlas == home.atlases[0]));
		GemGetControl gem = home.director.gems[2];
		Assert.True(gem.charaSprite.alpha >= 1);

		Vector3 p = gem.transform.position;
		Host.Press(p.x, p.y);
		Host.Run(0.2f);
		Host.Release();
		// One capture brings exp, totalGold and totalHero to 1 and saves charaGet00, the 0-based
		// index of character "01".
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "exp", "totalGold", "totalHero", "charaGet00" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.True(home.director.newObj.activeSelf && home.director.newObjZukan.activeSelf && home.director.seObj.isPlaying);
		// Saved level 0 is shown as "01", with a next cost of "10".
		Assert.Equal(new[] { "1", "01", "10" }, new[] { home.director.goldUi.text, home.director.levelUi.text, home.director.levelUpMadeUi.text });
		// The captured slot stops taking touches, fades to alpha 0 and shows the reborn effect,
		// which is off again within 2 s.
		Assert.True(!gem.touchOK && gem.charaSprite.alpha <= 0 && gem.rebornEffect.activeSelf);
		Assert.Equal(new[] { "default" }, gem.animation.played);
		Host.Run(2);
		Assert.False(gem.rebornEffect.activeSelf);

		// Five seconds back refill the one empty slot on the next frame.
		SavedTimeAgo(5);
		Host.Frame();
		Assert.All(home.director.gems, g => Assert.True(g.touchOK));
	}

	[Fact]
	public void RefillAddsOneSlotForEachWholeSpawnTime()
	{
		HomeScreen home = new HomeScreen();
		home.director.spawnTime = 2;
		home.root.SetActive(true);
		Host.Frame();
		foreach (GemGetControl gem in home.director.gems.Take(5)) home.Touch(gem);
		// Worked count: 13 - 5 = 8 filled; 4.5 s at spawnTime 2 holds two whole spawn times, the
		// half dropped, so 8 + 2 = 10.
		SavedTimeAgo(4.5);
		Host.Frame();
		Assert.Equal(10, home.director.gems.Count(g => g.touchOK));
	}

	[Fact]
	public void LevelUpSpendsExpRaisesLevelAndHidesTheBanner()
	{
		PlayerPrefs.SetInt("exp", 9);
		HomeScreen home = new HomeScreen();
		home.root.SetActive(true);
		Host.Frame();
		// Exp 9 is one short of the cost 10, so the button shows off until the tap brings exp to
		// 10.
		Assert.False(home.levelButton.onObj.activeSelf);
		home.Touch(home.director.gems[0]);
		Assert.True(home.levelButton.onObj.activeSelf && !home.levelButton.offObj.activeSelf);

		home.levelButton.SendMessage("OnClick");
		// Level up spends all 10 exp: saved level 1 shows as "02" and the next cost becomes "40".
		Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("exp"), PlayerPrefs.GetInt("level") });
		Assert.Equal(new[] { "02", "40" }, new[] { home.director.levelUi.text, home.director.levelUpMadeUi.text });
		Assert.True(home.levelButton.levelUp.activeSelf && home.director.seLevelObj.isPlaying && home.levelButton.offObj.activeSelf);
		// The banner stays through 2.4 s and is gone by 2.6 s.
		Host.Run(2.4f);
		Assert.True(home.levelButton.levelUp.activeSelf);
		Host.Run(0.2f);
		Assert.False(home.levelButton.levelUp.activeSelf);
	}

	[Fact]
	public void LevelTwentyNineShowsMaxAndWidensTheCharactersThatSpawn()
	{
		PlayerPrefs.SetInt("level", 28);
		PlayerPrefs.SetInt("exp", 8410);
		HomeScreen home = new HomeScreen();
		home.root.SetActive(true);
		Host.Frame();
		home.levelButton.SendMessage("OnClick");
		// Reaching level 29 shows "MAX" and a cost of "0", and keeps the button off.
		Assert.Equal(new[] { "MAX", "0" }, new[] { home.director.levelUi.text, home.director.levelUpMadeUi.text });
		Assert.False(home.levelButton.onObj.activeSelf);

		foreach (GemGetControl gem in home.director.gems) home.Touch(gem);
		SavedTimeAgo(20);
		Host.Frame();
		Assert.True(home.director.gems.Select(g => g.charaSprite.spriteName).Distinct().Count() > 1);
		// Sprite n uses atlas (n - 1) / 10, so "10" maps to atlas 0 and "25" to 24 / 10 = 2.
		Assert.All(home.director.gems, g => Assert.Same(home.atlases[(int.Parse(g.charaSprite.spriteName) - 1) / 10], g.charaSprite.atlas));
	}

	[Fact]
	public void TheCaptureThatCompletesAllThirtyUnlocksTheEnding()
	{
		// Characters 01 to 29 are saved as collected and charaGet00 is left unset, so capturing
		// "01" completes all 30.
		for (int i = 1; i < 30; i++) PlayerPrefs.SetInt("charaGet" + i.ToString("00"), 1);
		HomeScreen home = new HomeScreen();
		home.root.SetActive(true);
		Host.Frame();
		Assert.False(home.director.endingButton.activeSelf);
		home.Touch(home.director.gems[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("ending"));
		Assert.True(home.director.endingButton.activeSelf);
	}

	// The customization panel (or, with isEnding, the ending's character) as a scene holds it.
	private static CharaCustomControl Custom(bool isEnding, GameObject root)
	{
		CharaCustomControl custom = Add<CharaCustomControl>("custom", root);
		custom.isEnding = isEnding;
		custom.charaAtlas = Enumerable.Range(0, 3).Select(i => Add<UIAtlas>("body" + i, root)).ToArray();
		custom.mimiAtlas = Enumerable.Range(0, 3).Select(i => Add<UIAtlas>("ears" + i, root)).ToArray();
		// The tests read part 8 as the ears, parts 3 and 12 for hair colour and parts 1 and 11 for
		// eye colour.
		custom.partsSprite = Enumerable.Range(0, 13).Select(i => Add<UISprite>("part" + i, root)).ToArray();
		custom.kemomimiSprite = Add<UISprite>("kemomimi", root);
		// The ending's character stops here, without the selector, ear switch and colour sliders.
		if (isEnding) return custom;
		custom.selectChara = Add<CharaChangeButtonSelect>("select", root);
		custom.selectChara.selectObj = Enumerable.Range(0, 3).Select(i => Obj("selected" + i, root)).ToArray();
		custom.earSwitch = Add<CharaEarChangeButton>("earButton", root);
		custom.earSwitch.chara = custom;
		custom.earSwitch.earSwitch = new[] { Obj("earsHidden", root), Obj("earsShown", root) };
		custom.hairColor = Enumerable.Range(0, 3).Select(i => Add<UIScrollBar>("hair" + i, root)).ToArray();
		custom.eyeColor = Enumerable.Range(0, 3).Select(i => Add<UIScrollBar>("eye" + i, root)).ToArray();
		return custom;
	}

	[Fact]
	public void CollectionScreenOpensListsSelectsAndCloses()
	{
		// Character 00 is saved as 1 and character 03 as 2, which the list shows as collected and
		// new.
		PlayerPrefs.SetInt("charaGet00", 1);
		PlayerPrefs.SetInt("charaGet03", 2);
		GameObject home = Obj("home");
		home.SetActive(false);
		CharaCustomControl custom = Custom(false, home);
		Animation wipe = Add<Animation>("wipe", home);
		UIAtlas[] atlases = custom.mimiAtlas;

		// The list entry and collection UI wait under an inactive object as templates; opening
		// instantiates the UI root, so lookups use its "(Clone)" name.
		GameObject prefabs = Obj("prefabs");
		prefabs.SetActive(false);
		ZukanListSet entry = Add<ZukanListSet>("entry", prefabs);
		entry.charaAtlas = atlases;
		entry.spriteObj = Add<UISprite>("sprite", entry.gameObject);
		entry.numLabel = Add<UILabel>("number", entry.gameObject);
		entry.useObj = Obj("inUse", entry.gameObject);
		entry.newObj = Obj("new", entry.gameObject);
		GameObject ui = Obj("UI Root heroList", prefabs);
		ZukanManager zukan = Add<ZukanManager>("root_anim_zukan", ui);
		zukan.listObj = entry.gameObject;
		zukan.gridObj = Add<UIGrid>("grid", zukan.gameObject);
		zukan.gridObj.enabled = false;
		zukan.listRootObj = zukan.gridObj.gameObject;
		zukan.uiHome = home;
		zukan.wipeAnim = wipe;
		zukan.wipeInAnimName = "wipeIn";
		zukan.wipeOutAnimName = "wipeOut";
		zukan.adManager = Add<CalneniaAdManager>("ads", home);
		zukan.charaCustom = custom;
		ZukanSubWindow sub = Add<ZukanSubWindow>("subWindow", ui);
		sub.charaAtlas = atlases;
		sub.charaSprite = Add<UISprite>("sprite", sub.gameObject);
		sub.nameLabel = Add<UILabel>("name", sub.gameObject);
		sub.textLabel = Add<UILabel>("text", sub.gameObject);

		UIButtonZukanOpen open = Add<UIButtonZukanOpen>("zukanButton", home);
		open.wipeAnim = wipe;
		open.wipeInAnimName = "wipeIn";
		open.wipeOutAnimName = "wipeOut";
		open.uiHome = home;
		open.zukanUI = ui;
		open.newObj = Obj("new", home);
		open.eipeTime = 0.5f;
		home.SetActive(true);

		open.SendMessage("OnClick");
		Host.Run(0.6f);
		Assert.True(GameObject.Find("UI Root heroList(Clone)") != null && !open.newObj.activeSelf);
		Assert.Equal(2000, home.transform.localPosition.x);
		// A second click while open adds no wipe, and the grid is still found below, so it does
		// not close the collection.
		open.SendMessage("OnClick");
		Host.Run(0.6f);
		Assert.Equal(new[] { "wipeIn", "wipeOut" }, wipe.played);

		Transform grid = GameObject.Find("grid").transform;
		ZukanListSet[] entries = Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<ZukanListSet>()).ToArray();
		Assert.Equal(Enumerable.Range(0, 30).Select(i => i.ToString("00")), entries.Select(e => e.name));
		// Entry i, named by its 0-based index, must give i + 1 in two digits from its label and
		// the sprite name after two characters.
		Assert.Equal(Enumerable.Range(1, 30).Select(i => i.ToString("00")), entries.Select(e => e.numLabel.text + e.spriteObj.spriteName.Substring(2)));
		Assert.All(entries, e => Assert.Same(e.transform, e.spriteObj.transform.parent));
		// Uncollected entries are tinted black at half alpha; entry 0 holds the in-use marker
		// while charaUseNow is unset (0).
		Assert.Equal(new Color(0, 0, 0, 0.5f), entries[1].spriteObj.color);
		Assert.Equal(new Color(1, 1, 1), entries[3].spriteObj.color);
		Assert.True(entries[0].useObj.activeSelf && !entries[3].useObj.activeSelf && entries[3].newObj.activeSelf && !entries[1].newObj.activeSelf);
		Assert.Same(atlases[2], entries[25].spriteObj.atlas);
		Assert.Equal(new Vector3(200, -200), entries[6].transform.localPosition);

		// Uncollected entry 1 cannot be selected; entry 3 becomes charaUseNow, saves charaGetNew03
		// = 1 and gives the ears sprite "04".
		entries[1].SendMessage("OnClick");
		Assert.Equal(0, PlayerPrefs.GetInt("charaUseNow"));
		entries[3].SendMessage("OnClick");
		Assert.Equal(new[] { 3, 1 }, new[] { PlayerPrefs.GetInt("charaUseNow"), PlayerPrefs.GetInt("charaGetNew03") });
		Assert.True(entries[3].useObj.activeSelf && !entries[0].useObj.activeSelf && !entries[3].newObj.activeSelf);
		Assert.Equal("04", custom.kemomimiSprite.spriteName);

		// Looked up again because the UI in use is the clone, not the template; character index 12
		// shows "13" from atlas (13 - 1) / 10 = 1.
		sub = GameObject.Find("subWindow").GetComponent<ZukanSubWindow>();
		sub.Reset(12, "Moira", "about her");
		Assert.Equal(new[] { "13", "Moira", "about her" }, new[] { sub.charaSprite.spriteName, sub.nameLabel.text, sub.textLabel.text });
		Assert.Same(atlases[1], sub.charaSprite.atlas);

		// Closing logs the ad call, returns home to x = 0 and destroys the clone, so opening again
		// instantiates a new one.
		GameObject.Find("root_anim_zukan").GetComponent<ZukanManager>().ZukanClose();
		Assert.Contains("CalneniaAdManager.showInters: no ads here", Host.log);
		Host.Run(0.4f);
		Assert.Equal(0, home.transform.localPosition.x);
		Assert.True(GameObject.Find("UI Root heroList(Clone)") == null);
		open.SendMessage("OnClick");
		Host.Run(0.6f);
		Assert.True(GameObject.Find("UI Root heroList(Clone)") != null);
	}

	[Fact]
	public void CustomizationChangesCharaColoursAndEars()
	{
		GameObject root = Obj("customScreen");
		root.SetActive(false);
		CharaCustomControl custom = Custom(false, root);
		root.SetActive(true);
		custom.ChangeChara(2);
		Assert.All(custom.partsSprite, p => Assert.Same(custom.charaAtlas[2], p.atlas));
		Assert.Equal(new[] { false, false, true }, custom.selectChara.selectObj.Select(o => o.activeSelf));

		UIScrollBar[] sliders = custom.hairColor.Concat(custom.eyeColor).ToArray();
		float[] values = { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f };
		// Sliders 0 to 2 carry hair RGB and 3 to 5 eye RGB; ChangeColor puts them on parts 3 and
		// 1.
		for (int i = 0; i < 6; i++) sliders[i].value = values[i];
		custom.ChangeColor();
		Assert.Equal(new Color(0.1f, 0.2f, 0.3f), custom.partsSprite[3].color);
		Assert.Equal(new Color(0.4f, 0.5f, 0.6f), custom.partsSprite[1].color);
		custom.SaveColor();
		// Keys join "chara", the two-digit character, the part and the channel; Reset reloads them
		// into the zeroed sliders.
		Assert.Equal(new[] { 0.3f, 0.4f }, new[] { PlayerPrefs.GetFloat("chara02hairB"), PlayerPrefs.GetFloat("chara02eyeR") });
		foreach (UIScrollBar slider in sliders) slider.value = 0;
		custom.Reset();
		Assert.Equal(values, sliders.Select(s => s.value));

		custom.earSwitch.SendMessage("OnClick");
		Assert.True(!custom.partsSprite[8].gameObject.activeSelf && custom.earSwitch.earSwitch[0].activeSelf && !custom.earSwitch.earSwitch[1].activeSelf);
		custom.earSwitch.SendMessage("OnClick");
		Assert.True(custom.partsSprite[8].gameObject.activeSelf && !custom.earSwitch.earSwitch[0].activeSelf && custom.earSwitch.earSwitch[1].activeSelf);

		PlayerPrefs.SetInt("charaUseNow", 12);
		custom.Reset();
		Assert.Same(custom.mimiAtlas[1], custom.kemomimiSprite.atlas);
		Assert.Equal("13", custom.kemomimiSprite.spriteName);
	}

	[Fact]
	public void EndingScreenFollowsCharaNowLanguageAndSavedColours()
	{
		// Only hairR and eyeB are saved for character 1, and each unsaved channel is expected at
		// 0.5.
		PlayerPrefs.SetInt("charaNow", 1);
		PlayerPrefs.SetFloat("chara01hairR", 0.2f);
		PlayerPrefs.SetFloat("chara01eyeB", 0.9f);
		GameObject root = Obj("ending");
		root.SetActive(false);
		Add<CalneniaLocalizeRoot>("CalneniaLocalizeRoot", root);
		EndingManager ending = Add<EndingManager>("manager", root);
		ending.charaAtlas = new[] { Add<UIAtlas>("a", root), Add<UIAtlas>("b", root) };
		ending.sprites = new[] { Add<UISprite>("body", root), Add<UISprite>("face", root) };
		UILabel label = Add<UILabel>("label", root);
		EndingUILabel text = label.gameObject.AddComponent<EndingUILabel>();
		text.jpText = new[] { "jp0", "jp1" };
		text.enText = new[] { "en0", "en1" };
		CharaCustomControl custom = Custom(true, root);
		root.SetActive(true);
		Host.Frame();
		Assert.All(ending.sprites, s => Assert.Same(ending.charaAtlas[1], s.atlas));
		Assert.Equal("en1", label.text);
		Assert.All(custom.partsSprite, p => Assert.Same(custom.charaAtlas[1], p.atlas));
		Assert.Equal(new Color(0.2f, 0.5f, 0.5f), custom.partsSprite[12].color);
		Assert.Equal(new Color(0.5f, 0.5f, 0.9f), custom.partsSprite[11].color);
	}
}
