/*
 * Plays open or close animations on animObj and stores the window state under flagName as 1 (open)
 * or 0 (closed).
 */
using UnityEngine;

public class UISubWindowOpen : MonoBehaviour {

	public string flagName;
	public string openAnimName;
	public string closeAnimName;
	
	public GameObject animObj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void WindowOpen(){
		// A missing key counts as closed, so the first call opens the window, and each later call
		// toggles it.
		if(PlayerPrefs.GetInt(flagName, 0) == 0){
			animObj.animation.Play(openAnimName);
			PlayerPrefs.SetInt(flagName, 1);
		}
		else {
			animObj.animation.Play(closeAnimName);
			PlayerPrefs.SetInt(flagName, 0);
		}
		
	}
	
	public void WindowClose(){
		animObj.animation.Play(closeAnimName);
		PlayerPrefs.SetInt(flagName, 0);
	}
}
