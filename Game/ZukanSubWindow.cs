/*
 * Shows one character's details: it picks the atlas and sprite for charaFlag and fills the name
 * and text labels.
 */
using UnityEngine;

public class ZukanSubWindow : MonoBehaviour {

	public UIAtlas[] charaAtlas;
	public UISprite charaSprite;
	
	public UILabel nameLabel;
	public UILabel catchLabel;
	public UILabel textLabel;
	public UILabel sonogoLabel;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Reset(int charaFlag, string name, string text){
		// This uses the same ten-per-atlas split as the list entries (0–9, 10–19, 20 and up), and
		// sprite names are one-based, so index 5 shows "06".
		if(charaFlag < 10) charaSprite.atlas = charaAtlas[0];
		else if(charaFlag < 20) charaSprite.atlas = charaAtlas[1];
		else charaSprite.atlas = charaAtlas[2];
		
		charaSprite.spriteName = (charaFlag+1).ToString("00");
		
		nameLabel.text = name;
		textLabel.text = text;
	}
}
