/*
 * Shows the opening once: Awake jumps straight to nextSceneName when the opening flag is saved and
 * debug is off, and TapScreen plays the wipe, saves the flag and loads the scene 0.333 seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class OpeningManager : MonoBehaviour {
	
	public string nextSceneName;
	
	public Animation wipeAnim;
	public string wipeAnimName;
	
	public bool debug;
	
	private int flag;

	// Use this for initialization
	void Awake () {
		
		if(1 == PlayerPrefs.GetInt("opening", 0) && debug == false){
			Application.LoadLevel(nextSceneName);	
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void TapScreen(){
		
		wipeAnim.Play(wipeAnimName);			
		
		StartCoroutine("EndOpening");
		
		PlayerPrefs.SetInt("opening", 1);
		
	}
	
	IEnumerator EndOpening(){
		yield return new WaitForSeconds(0.333f);	
		Application.LoadLevel(nextSceneName);
	}
	
}
