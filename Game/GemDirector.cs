/*
 * Keeps up to 13 gem slots stocked and tracks the exp and level earned from collecting them,
 * storing everything in PlayerPrefs. Update turns real time elapsed since the saved gemTime into
 * extra gem allowance (gemFlag), and Reset activates idle slots until the touchable count matches
 * it. GetGem, called by a tapped slot, lowers the allowance, restarts the timer, adds exp and
 * collection counts, and sets the ending flag once every character is owned. LevelUp spends exp
 * and widens the pool of characters that can appear.
 */
using UnityEngine;

public class GemDirector : MonoBehaviour {

	public GemGetControl[] gems;
	private int gemFlag = 0;
	public int spawnTime = 1;
	
	private long saveTime = 0;
	private long nowTime = 0;
	private long diffTime = 0;
	
	private int gemMax = 13;
	private int maxLevel = 30;

	private int level = 0;
	private int comp = 0;
	private int exp = 0;
	private int[] charaSet;
	
	public UILabel goldUi;
	public UILabel levelUi;
	public UILabel levelUpMadeUi;
	
	public UIButtonLevelUp levelButtonUi;
	
	public GameObject newObj;
	public GameObject newObjZukan;

	public AudioSource seObj;
	public AudioSource seLevelObj;
	
	public GameObject endingButton;
	
	public bool DEBUG;
	
	private GameObject[] stands;
	
	// Use this for initialization
	void Start () {
		
		exp = PlayerPrefs.GetInt("exp", 0);
		level = PlayerPrefs.GetInt("level", 0);
		comp = PlayerPrefs.GetInt("comp", 0);

		nowTime = System.DateTime.Now.Ticks;
		
		// With no saved gemTime yet, the timer starts from now.
		if(string.Empty == PlayerPrefs.GetString("gemTime")){
			PlayerPrefs.SetString("gemTime", nowTime.ToString());
		}

		saveTime = System.Convert.ToInt64(PlayerPrefs.GetString("gemTime"));	
		gemFlag = PlayerPrefs.GetInt("gemFlag", gemMax);
		
		SetCharaSet();
		Reset();
		UiReset();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if(gemFlag <  gemMax){
			
			nowTime = System.DateTime.Now.Ticks;
			saveTime = System.Convert.ToInt64(PlayerPrefs.GetString("gemTime"));		
			// Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole seconds; with
			// spawnTime 1, a gap of 5 seconds adds 5 to gemFlag, later capped at gemMax.
			diffTime = (nowTime - saveTime) / 10000000;
			
			if(diffTime > spawnTime){
			
				gemFlag += (int)diffTime / spawnTime;
				
				PlayerPrefs.SetInt("gemFlag", gemFlag);
				Reset();
				
				Debug.Log("GemDirector:Update:Reset" +  gemFlag.ToString());
				
				PlayerPrefs.SetString("gemTime", nowTime.ToString());
				
			}
			
		}
		
		if(gemFlag > gemMax){
			gemFlag = gemMax;	
		}
		
	}
	
	private void Reset(){
		
		int activeNum = 0;
		foreach(GemGetControl gemObj in gems){
			if(gemObj.touchOK){
				activeNum ++;
			}
		}
		Debug.Log("GemDirector:Reset:activeNum=" +  activeNum.ToString());
		
		
		// Walks the slots in order, resetting inactive ones until the active count equals gemFlag;
		// if more are already active, the loop ends only at gemMax. gems is indexed up to gemMax -
		// 1.
		for(int i = 0; gemFlag != activeNum; i++){
			
			if(i >= gemMax)
				break;
			
			Debug.Log(i);
			if(!gems[i].touchOK){
				// Random.Range on ints excludes 100, so any of the 100 charaSet entries can be
				// picked.
				gems[i].SendMessage("Reset", charaSet[Random.Range(0, 100)]);
				activeNum ++;
			}   
		}
		
	}
	
	public void GetGem(int flag){
		
		seObj.Play();
		
		gemFlag --;
		
		if(gemFlag <0){
			gemFlag = 0;
		}

		
		PlayerPrefs.SetInt("gemFlag", gemFlag);
		
		nowTime = System.DateTime.Now.Ticks;		
		PlayerPrefs.SetString("gemTime", nowTime.ToString());
		

		exp = PlayerPrefs.GetInt("exp", 0);
		// A character numbered flag is worth flag + 1 exp and gold.
		exp += flag + 1;
		PlayerPrefs.SetInt("exp", exp);
		
		PlayerPrefs.SetInt("totalGold", PlayerPrefs.GetInt("totalGold", 0) + (flag + 1) );
		PlayerPrefs.SetInt("totalHero", PlayerPrefs.GetInt("totalHero", 0) + 1 );
		
		// A character's first capture shows the new markers; its count under charaGetNN rises on
		// every capture.
		if(PlayerPrefs.GetInt("charaGet" + flag.ToString("00"), 0) == 0){
			
			newObj.SetActive(true);
			newObjZukan.SetActive(true);
			
		}
		
		PlayerPrefs.SetInt("charaGet" + flag.ToString("00"), PlayerPrefs.GetInt("charaGet" + flag.ToString("00"), 0) + 1);
		

		if(exp >= GetNextExp()){
			
			levelButtonUi.Reset();
			
		}
		
		if(PlayerPrefs.GetInt("ending", 0) == 0){
			
			if(CheckEndingOk()){
				
				PlayerPrefs.SetInt("ending", 1);
				
			}
			
		}
		
		UiReset();
		
	}
	
	public void UiReset(){
		
		exp = PlayerPrefs.GetInt("exp", 0);
		
		levelUi.text = (level+1).ToString("00");
		
		goldUi.text = exp.ToString();
		levelUpMadeUi.text = GetNextExp().ToString();
		
		if(level >= maxLevel-1){
			levelUpMadeUi.text = "0";
			levelUi.text = "MAX";	
		}
		
		if(PlayerPrefs.GetInt("ending", 0) == 1){
			
			endingButton.SetActive(true);
			
		}else{
			
			endingButton.SetActive(false);
			
		}

	}
	
	/// <summary>
	/// Fills 100 entries cycling 0..level, so each unlocked character is about equally likely; at
	/// level 2 the set is 0,1,2,0,1,2… ending on 0.
	/// </summary>
	private void SetCharaSet(){
		
		charaSet = new int[100];
		
		int setFlag = 0;
		int chara = 0;
		foreach(int set in charaSet){
			charaSet[setFlag] = chara;
			setFlag ++;
			chara ++;
			if(chara == level + 1){
				chara = 0;
			}
		}
		
		
	}
	
	public void LevelUp(){
		
		seLevelObj.Play();
		
		// The cost is taken at the current level before it rises; e.g. exp 15 at level 0 pays 10,
		// leaving 5, and level 1 then needs 40.
		exp -= GetNextExp();
		level ++;

		PlayerPrefs.SetInt("exp", exp);
		PlayerPrefs.SetInt("level", level);
		
		SetCharaSet();
		
		UiReset();
		
	}
	
	/// <summary>
	/// Cost is (level + 1)² × 10: 10 at level 0, 250 at level 4. Also reloads exp and level from
	/// PlayerPrefs into the fields.
	/// </summary>
	public int GetNextExp(){
		
		exp = PlayerPrefs.GetInt("exp", 0);
		level = PlayerPrefs.GetInt("level", 0);
		return (level+1) * (level+1) * 10;
	}
	
	private bool CheckEndingOk(){
		
		bool retB = true;
		
		// The ending needs at least one capture of each of the 30 characters.
		for(int i = 0; i < maxLevel; i ++){
			
			if(PlayerPrefs.GetInt("charaGet" + i.ToString("00"), 0) == 0){
				retB = false;
			}
		}
		
		return retB;
	} 
	
	void OnGUI() { 
		if(DEBUG){		
			if (GUI.Button(new Rect (128, 100, 128, 64), "Reset")) {
				PlayerPrefs.SetInt("ending", 0);
				PlayerPrefs.SetInt("exp", 0);
				PlayerPrefs.SetInt("level", 0);
				PlayerPrefs.SetInt("spawnOK", 1);
				PlayerPrefs.SetInt("opening", 0);
				PlayerPrefs.SetInt("gemFlag", gemMax);
				PlayerPrefs.SetInt("comp", 0);
				PlayerPrefs.SetString("gemTime", nowTime.ToString());
				for(int i = 0; i < maxLevel; i ++){
					PlayerPrefs.SetInt("charaGet" + i.ToString("00"), 0);
				}
			} 
			
			if (GUI.Button(new Rect (128, 200, 128, 64), "Max")) {

				
				
				PlayerPrefs.SetInt("exp", 0);
				PlayerPrefs.SetInt("level", maxLevel-1);
				PlayerPrefs.SetInt("comp", maxLevel-1);
				PlayerPrefs.SetInt("spawnOK", 1);
				for(int i = 0; i < maxLevel; i ++){
					PlayerPrefs.SetInt("charaGet" + i.ToString("00"), 50);
				}
			} 
			
			if (GUI.Button(new Rect (128, 300, 128, 64), "CoinPlus")) {
				PlayerPrefs.SetInt("exp", 10000);
			} 
		}
	} 
	
}
