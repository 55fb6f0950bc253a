using UnityEngine;

public class calneniaAudioLocalize : MonoBehaviour {

	public GameObject audioJPN;
	public GameObject audioENG;
	
	private string language;
	
	void Start () {
		language=Application.systemLanguage.ToString();
		#if UNITY_ANDROID && !UNITY_EDITOR
			AndroidJavaObject locale = new AndroidJavaClass ("java/util/Locale").CallStatic<AndroidJavaObject> ("getDefault");
			language = locale.Call<string> ("getLanguage");
			if(language == "ja")language="Japanese";
		#endif
	
		if("Japanese" != language){
			audioENG.SetActive(true);
		}
		else{
			audioJPN.SetActive(true);
		}
	}
}
