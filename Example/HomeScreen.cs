// The home screen of the character-collecting game, built the way its scene holds it: inactive
// until the caller activates it, as a scene load does. The start and the tests both build it here.
using UnityEngine;

public class HomeScreen
{
	public readonly GameObject root = new GameObject("home");
	public readonly GemDirector director;
	public readonly UIButtonLevelUp levelButton;
	public readonly UIAtlas[] atlases;

	public HomeScreen()
	{
		root.SetActive(false);
		Add<Camera>("UICamera", root);
		director = Child("GameManager", root).AddComponent<GemDirector>();
		director.goldUi = Add<UILabel>("gold", root);
		director.levelUi = Add<UILabel>("level", root);
		director.levelUpMadeUi = Add<UILabel>("nextCost", root);
		director.newObj = Child("new", root);
		director.newObjZukan = Child("newZukan", root);
		director.seObj = Add<AudioSource>("se", root);
		director.seLevelObj = Add<AudioSource>("seLevel", root);
		director.endingButton = Child("endingButton", root);
		atlases = new UIAtlas[] { Add<UIAtlas>("chara01", root), Add<UIAtlas>("chara02", root), Add<UIAtlas>("chara03", root) };

		director.gems = new GemGetControl[13];
		for (int i = 0; i < director.gems.Length; i++)
		{
			GameObject slot = Child("gem" + i.ToString("00"), root);
			slot.transform.localPosition = new Vector3(80 + i % 5 * 120, 200 + i / 5 * 120);
			slot.AddComponent<BoxCollider>().size = new Vector3(100, 100);
			slot.AddComponent<Animation>();
			GemGetControl gem = slot.AddComponent<GemGetControl>();
			gem.charaAtlas = atlases;
			gem.charaSprite = Add<UISprite>("chara", slot);
			gem.rebornEffect = Child("reborn", slot);
			gem.rebornEffect.SetActive(false);
			director.gems[i] = gem;
		}

		levelButton = Child("levelUpButton", root).AddComponent<UIButtonLevelUp>();
		levelButton.onObj = Child("on", levelButton.gameObject);
		levelButton.offObj = Child("off", levelButton.gameObject);
		levelButton.levelUp = Child("levelUpBanner", root);
		levelButton.levelUp.SetActive(false);
		director.levelButtonUi = levelButton;
	}

	// Holds the mouse on the slot for a frame, then lets go.
	public void Touch(GemGetControl gem)
	{
		Host.Tap(gem.transform.position.x, gem.transform.position.y);
	}

	public static GameObject Child(string name, GameObject parent)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent == null ? null : parent.transform;
		return g;
	}

	public static T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		return Child(name, parent).AddComponent<T>();
	}
}
