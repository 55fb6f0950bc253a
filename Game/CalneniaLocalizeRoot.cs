using UnityEngine;

public class CalneniaLocalizeRoot : MonoBehaviour {

	public bool isEnglishMode;
	
	private bool isEnglish;
	
	void Awake(){
		if("Japanese" != Application.systemLanguage.ToString ())
		{
			isEnglish = true;
		}
		else {
			isEnglish = false;
		}
		
		// The inspector flag forces English whatever the system language is.
		if(isEnglishMode) isEnglish = true;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// True means English text and sprites should be used.
	/// </summary>
	public bool GetLocalize(){
		return isEnglish;
	}
}
