/*
 * Drives one gem slot. Reset gives it a character sprite and fades it in. While touchOK is set, a
 * held mouse over its collider reports the character to GemDirector.GetGem, fades the sprite out
 * and shows the reborn effect for two seconds.
 */
using UnityEngine;
using System.Collections;

public class GemGetControl : MonoBehaviour {

	public Camera cam;
	
	public Animation animRootObj;
	
	public UIAtlas[] charaAtlas;
	public UISprite charaSprite;
	
	public GameObject rebornEffect;

	private GemDirector director;
	
	private float moveX;
	private float moveY;
	private float newX;
	private float newY;
	
	private int myCharaNum;
	
	public bool touchOK;
	
	private int liveSpriteAlphaFlag = -1;

	// Use this for initialization
	void Start () {
		
		director = GameObject.Find("GameManager").GetComponent<GemDirector>();
		animRootObj = gameObject.animation;
		
		cam = GameObject.Find("UICamera").GetComponent<Camera>();

	}
	
	// Update is called once per frame
	void Update () {
		
		RaycastHit mousedown;
		
		if(touchOK && Input.GetMouseButton(0)){
			if (Physics.Raycast(cam.ScreenPointToRay (Input.mousePosition), out mousedown)) {
				// Only a ray hit on a collider named like this game object counts.
				if (mousedown.collider.name == gameObject.name) {
					
					director.GetGem(myCharaNum);
					
					liveSpriteAlphaFlag = 1;
					
					touchOK = false;
					
					StartCoroutine("GoDestroy");

				}
				
			}
		}

		// liveSpriteAlphaFlag 0 fades in at 0.02 per frame (about 50 frames), 1 fades out at 0.1
		// per frame (about 10), and -1 leaves alpha alone.
		if(liveSpriteAlphaFlag == 0){
			
			charaSprite.alpha += 0.02f;
			
			if(charaSprite.alpha >= 1){
				liveSpriteAlphaFlag = -1;	
			}
			
		}else if(liveSpriteAlphaFlag == 1){
			
			charaSprite.alpha -= 0.1f;
			
			if(charaSprite.alpha <= 0){
				liveSpriteAlphaFlag = -1;	
			}			
		}

	}
	
	IEnumerator GoDestroy(){
		
		rebornEffect.SetActive(true);
		
		animRootObj.Play();
		
		yield return new WaitForSeconds(2.0f);
		
		rebornEffect.SetActive(false);
		
		
	}
	
	public void Reset(int charaNum){
		
		Debug.Log("GemGetControl:Reset=" +  charaNum.ToString());
		
		charaSprite.alpha = 0;
		liveSpriteAlphaFlag = 0;
		
		// Atlas by number: 0–9 atlas 0, 10–19 atlas 1, 20 and up atlas 2; sprite names count from
		// 01, so character 12 shows "13" from atlas 1.
		if(charaNum < 10){
			charaSprite.atlas = charaAtlas[0];
		} else if(charaNum < 20){
			charaSprite.atlas = charaAtlas[1];
		} else {
			charaSprite.atlas = charaAtlas[2];	
		}

		charaSprite.spriteName = (charaNum+1).ToString("00");

		myCharaNum = charaNum;
		touchOK = true;
	} 
}
