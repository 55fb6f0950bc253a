/*
 * Runs the clicker loop. Each SetClick adds point × level to both coins and a click counter, and
 * that counter wears down health whenever it outruns the remaining gap to 10000. Update counts the
 * clicks in each one-second window to pick a run animation speed, and refreshes the health and
 * coin labels. SetSabori restores health and LevelUp spends coins. Changes are written to
 * PlayerPrefs so Start can reload coin, level, nowClick and health.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public bool DEBUG;
	
	private static GameManager mInstance = null;
	
	public static GameManager instance{
		get{
			return mInstance;	
		}	
	}
	
	/// <summary>
	/// The first instance becomes the shared one and survives scene loads; any later copy destroys
	/// its own game object.
	/// </summary>
	public void Awake(){
		
		if(mInstance == null){
			mInstance = this;
			DontDestroyOnLoad(gameObject);
		}else{
			Destroy(gameObject);
		}
	}
	
	public Animator playerAnim;
	
	public UILabel healthNum;
	public UISprite healthGage;
	public UILabel coinNum;
	
	public UILabel levelNow;
	public UILabel levelPrice;
	
	public float saboriPenalty = 1.0f;
	private float saboriPenaltyNow;
	
	private float nowTime = 1;
	
	public float health;
	
	public int coin = 0;
	public int level;
	
	public int nowClick = 0;
	private int clickSpeed = 0;
	
	private int playerMode = 0;

	// Use this for initialization
	void Start () {
		
		saboriPenaltyNow = saboriPenalty;
	
		coin = PlayerPrefs.GetInt("coin", 0);
		level = PlayerPrefs.GetInt("level", 1);
		
		nowClick = PlayerPrefs.GetInt("nowClick", 0);
		health = PlayerPrefs.GetFloat("health", 10000);

		SetLevelLabels();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		//------- Player Mode -------//
		if(playerMode == 0){
			playerAnim.SetBool("Run", false);
			playerAnim.speed = 1.0f;
		}else if(playerMode == 1){

			playerAnim.SetBool("Run", true);
			playerAnim.speed = 0.33f;

		}else if(playerMode == 2){
			
			playerAnim.SetBool("Run", true);
			playerAnim.speed = 0.66f;
			
		} else if(playerMode == 3){
			
			playerAnim.SetBool("Run", true);
			playerAnim.speed = 1.0f;
			
		}
		
		//------- Player Mode -------//
		
		//----- AutoGage & Speed ------//
		nowTime -= Time.deltaTime;
		// Once per second clickSpeed picks the mode: 0 clicks gives mode 0 (idle), 1–2 mode 1, 3–5
		// mode 2, 6 or more mode 3; then the count restarts.
		if(nowTime < 0){
			if(clickSpeed < 1){
				playerMode = 0;
			}else if(clickSpeed < 3){
				playerMode = 1;
			}else if(clickSpeed < 6){
				playerMode = 2;
			}else{
				playerMode = 3;
			}
			nowTime = 1;
			clickSpeed = 0;
		}
		//----- AutoGage & Speed ------//
		
		healthNum.text = (health / 100).ToString("F2") + "%";

		
		coinNum.text = "*" + coin.ToString();
	}
	
	
	public void SetClick(int point){
		
		Debug.Log("SetClick" + point);
		
		nowClick += point * level;
		clickSpeed ++;
		
		coin += point * level;
		
		PlayerPrefs.SetInt("coin", coin);

		// Health drops one point each time nowClick exceeds 10000 - health, and that threshold
		// grows as health falls. Example: health 9990, nowClick 25: 25 > 10 leaves 15 and health
		// 9989, 15 > 11 leaves 4 and health 9988, then the loop stops and the leftover is zeroed.
		if(nowClick > 10000 - health){
			while(nowClick > 10000 - health){
				
				nowClick -= (int)(10000 - health);
				health -= 1;
				
				if(health < 0){
					health = 0;	
				}
			}
			PlayerPrefs.SetFloat("health", health);
			nowClick = 0;
		}
		
		PlayerPrefs.SetInt("nowClick", nowClick);
		
	}
	
	public void SetSabori(float num){
		
		Debug.Log("SetSabori" + (num / saboriPenalty));
		
		// Health only rises when the value exceeds the penalty, and it is scaled down by that
		// penalty; it never goes above the full 10000.
		if(num > saboriPenalty){
			health += num / saboriPenalty;
			
			if(health > 10000){
				health = 10000;
			}
		}
		
		PlayerPrefs.SetFloat("health", health);

	}
	
	public string GetHealth(){
		return (health / 100).ToString();
	}
	
	public void LevelUp(){
		
		int levelPriceNow = GetLevelPrice();
		
		if(coin > levelPriceNow){
			
			coin -= levelPriceNow;
			level ++;
			
			SetLevelLabels();
			
			PlayerPrefs.SetInt("coin", coin);
			PlayerPrefs.SetInt("level", level);
		}
	
	}
	
	private void SetLevelLabels(){
		levelNow.text = "*" + level.ToString();
		levelPrice.text = "j*" + GetLevelPrice().ToString();
	}
	
	/// <summary>
	/// Price is 250 × 2^level, e.g. level 1 costs 500 and level 3 costs 2000.
	/// </summary>
	private int GetLevelPrice(){
		int num = level;
		int ret = 1;
		while(num > 0){
			ret *= 2;
			num -- ;
		}
		ret *= 250;
		return ret;
	}
	
	void OnGUI() { 
		if(DEBUG){		
			if (GUI.Button(new Rect (190, 96, 128, 64), "Reset")) {
				
				health = 10000;
				PlayerPrefs.SetFloat("health", 10000);
				
				coin = 0;
				PlayerPrefs.SetInt("coin", coin);
				
				level = 1;
				PlayerPrefs.SetInt("level", level);
				
				nowClick = 0;
				PlayerPrefs.SetInt("nowClick", nowClick);
			
			} 
		}
	} 
}
