/*
 * Fills the stats screen from PlayerPrefs each time it is enabled: map progress, totals, play time
 * and the unlocked character sets.
 */
using UnityEngine;

public class StatsDirector : MonoBehaviour {
	
	public UISprite mapSprite;
	public UILabel ningenLabel;
	public UILabel mazokuLabel;
	public UILabel goldLabel;
	public UILabel heroLabel;
	public UILabel timeLabel;
	public UILabel compLabel;
	
	public GameObject[] charaSets;
	
	private int maxLevel = 10;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable(){
		
		float level = PlayerPrefs.GetInt("level", 0);
		if(level >= maxLevel-1){
			mapSprite.fillAmount = 1;
			ningenLabel.text = "100%";
			mazokuLabel.text = "0%";
			compLabel.text = "100%";
		}else{
			level = level / maxLevel;
			// Progress is 15% plus 85% of level/10; level 4 gives 0.49, shown as 49% and 51%.
			mapSprite.fillAmount = 0.15f + (0.85f * level);
			int perPercent = Mathf.RoundToInt(mapSprite.fillAmount * 100);
			ningenLabel.text = perPercent.ToString() + "%";
			mazokuLabel.text = (100-perPercent).ToString() + "%";
			compLabel.text = perPercent.ToString() + "%";
		}
	
		goldLabel.text = PlayerPrefs.GetInt("totalGold", 0).ToString("N0");
		heroLabel.text = PlayerPrefs.GetInt("totalHero", 0).ToString("N0");
		
		int totalTime = PlayerPrefs.GetInt("totalTime", 0) + Mathf.RoundToInt(Time.time);
		
		// Seconds become minutes, shown as hours:minutes; 7500 seconds gives 125 minutes, shown as
		// "2:05".
		totalTime = totalTime / 60;
		
		timeLabel.text =  (totalTime / 60).ToString() + ":" + (totalTime % 60).ToString("00");
		
		int getNum = PlayerPrefs.GetInt("level", 0);
		// Checks indices 0 through level, so charaSets needs at least level + 1 entries.
		for(int i = 0; i < getNum+1; i ++){
			if(PlayerPrefs.GetInt("charaGetNew" + i.ToString("00"), 0) == 1){
				
				charaSets[i].SetActive(true);
				
			}
		}
		
	}

}
