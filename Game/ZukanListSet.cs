/*
 * Fills one entry of the character gallery list. ZukanManager calls ResetListObj with the entry's
 * index, and the method reads saved acquisition flags to pick the atlas, the sprite, the colour
 * and the markers. Clicking an acquired entry makes it the current character, marks it as seen and
 * has the manager refresh every entry.
 */
using UnityEngine;

public class ZukanListSet : MonoBehaviour {

	public UIAtlas[] charaAtlas;
	public UISprite spriteObj;
	public UILabel numLabel;
	
	public GameObject useObj;
	public GameObject newObj;
	public GameObject popupObj;
	
	public ZukanManager zukan;
	private ZukanSubWindow sub;
	
	private int charaFlag;
	
	private bool isOpenOk;
	
	private int isGet;
	
	private string[] charaNameList = 
	{
		"アサガオ",
		"ヨルガオ",
		"アジサイ",
		"パンジー",
		"ヒマワリ",
		"バラ",
		"タンポポ",
		"ウメ",
		"ユリ",
		"サクラ",
		"ガブリエル",
		"シャーロット",
		"クレア",
		"モイラ",
		"サディアス",
		"ゾーイ",
		"アレクシス",
		"ローナ",
		"デズモンド",
		"プリシラ",
		"アラン",
		"ヒルダ",
		"ディーン",
		"ジム",
	};

	private string[] charaNameListEn = 
	{
		"Morning glory",
		"Moonflower",
		"Hydrangea",
		"Pansy",
		"Sunflower",
		"Rose",
		"Dandelion",
		"Plum",
		"Lily",
		"Sakura",
		"Gabriel",
		"Charlotte",
		"Claire",
		"Moira",
		"Thaddeus",
		"Zoe",
		"Alexis",
		"Lorna",
		"Desmond",
		"Priscilla",
		"Alan",
		"Hilda",
		"Dean",
		"Jim",
	};
	
	private bool isJapanese = true;
	
	// Use this for initialization
	void Awake () {
		if("Japanese" != Application.systemLanguage.ToString ()){
			isJapanese = false;
		}
	}
	
	void Start () {
		// Start replaces the inspector values of popupObj and zukan with objects looked up by
		// name, so "subWindow" and "root_anim_zukan" must exist in the scene.
		popupObj = GameObject.Find("subWindow");
		sub = popupObj.GetComponent<ZukanSubWindow>();
		
		zukan = GameObject.Find("root_anim_zukan").GetComponent<ZukanManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ResetListObj(int flag){
		charaFlag = flag;
		
		// Keys carry a two-digit index, so flag 3 reads "charaGet03"; a missing key counts as not
		// acquired.
		isGet = PlayerPrefs.GetInt("charaGet"+flag.ToString("00"), 0);
		
		// Each atlas holds ten characters: indices 0–9 use the first, 10–19 the second and 20 and
		// up the third, so charaAtlas needs three entries.
		if(charaFlag < 10) spriteObj.atlas = charaAtlas[0];
		else if(charaFlag < 20) spriteObj.atlas = charaAtlas[1];
		else spriteObj.atlas = charaAtlas[2];
		
		// Sprite names are one-based, so index 0 shows sprite "01".
		spriteObj.spriteName = (charaFlag+1).ToString("00");
		
		if(isGet  > 0){
			spriteObj.color = new Color(1f, 1f, 1f, 1f);
			if(charaFlag == PlayerPrefs.GetInt("charaUseNow", 0)){
				useObj.SetActive(true);
			}
			else {
				useObj.SetActive(false);
			}
			
			isOpenOk = true;
			
			// A stored 1 means the entry was already viewed; otherwise newObj keeps whatever state
			// it had.
			if(PlayerPrefs.GetInt("charaGetNew"+flag.ToString("00"), 0) == 1){
				newObj.SetActive(false);
			}
		}
		else {
			// Unacquired characters are drawn as a half-transparent black silhouette.
			spriteObj.color = new Color(0f, 0f, 0f, 0.5f);
			newObj.SetActive(false);
		}
		
		numLabel.text = (flag+1).ToString("00");
		
		gameObject.name = flag.ToString("00");
	}
	
	void OnClick(){
		if(isOpenOk){
			// ZukanReset re-runs ResetListObj on every entry, which moves the use marker to this
			// one.
			PlayerPrefs.SetInt("charaUseNow", charaFlag);
			zukan.ZukanReset();
			
			PlayerPrefs.SetInt("charaGetNew"+charaFlag.ToString("00"), 1);
			newObj.SetActive(false);
		}
	}
}
