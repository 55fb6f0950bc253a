/*
 * Each time it is enabled, reads the language choice from the object named CalneniaLocalizeRoot
 * and deactivates the other language's object.
 */
using UnityEngine;

public class UISpriteLocalize : MonoBehaviour {

	public GameObject objJPN;
	public GameObject objENG;
	
	private string language;
	
	private CalneniaLocalizeRoot root;
	
	void OnEnable () {
		root = GameObject.Find("CalneniaLocalizeRoot").GetComponent<CalneniaLocalizeRoot>();
		bool isEnglish = root.GetLocalize(); 
		
		// This only deactivates; neither object is switched on here.
		if(isEnglish){
			objJPN.SetActive(false);
		}
		else{
			objENG.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
