/*
 * Shows the level-up button as enabled or disabled depending on whether saved exp covers
 * GemDirector's next cost and the level is below 29. A qualifying click levels up, shows a banner
 * for 2.5 seconds and refreshes the button.
 */
using UnityEngine;
using System.Collections;

public class UIButtonLevelUp : MonoBehaviour {
	
	public GameObject onObj;
	public GameObject offObj;
	
	public GameObject levelUp;
	
	private int exp;
	private int level;
	
	private GemDirector director;
	
	private int maxLevel = 30;

	// Use this for initialization
	void Start () {
		
		director = GameObject.Find("GameManager").GetComponent<GemDirector>();
		Reset();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Reset(){
		
		exp = PlayerPrefs.GetInt("exp", 0);
		level = PlayerPrefs.GetInt("level", 0);
		
		if(exp >= director.GetNextExp() && level < maxLevel-1){
			
			onObj.SetActive(true);
			offObj.SetActive(false);
			
		}else{
			
			onObj.SetActive(false);
			offObj.SetActive(true);
			
		}
		
	}
	
	public void OnClick () {
		
		exp = PlayerPrefs.GetInt("exp", 0);
		level = PlayerPrefs.GetInt("level", 0);
		
		if(exp >= director.GetNextExp() && level < maxLevel-1){
			
			levelUp.SetActive(true);
			
			StartCoroutine(LevelUpHide());
			
			director.LevelUp();
		
		}
		
		// Runs after a level-up so the button reflects the new, higher cost.
		Reset();
		
	}
	
	IEnumerator LevelUpHide(){
		
		yield return new WaitForSeconds(2.5f);
		levelUp.SetActive(false);		
		
	}
}
