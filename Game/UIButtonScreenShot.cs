using UnityEngine;

public class UIButtonScreenShot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick()
	{
		Debug.Log ("UIButtonScreenShot:OnClick");

		// The toast is shown straight away, without waiting for the save coroutine to finish.
		StartCoroutine(ScreenshotManager.Save("mm", "KEMOMIMI", false));
		if("Japanese" != Application.systemLanguage.ToString ()){
			AndroidNative.ShowToastNotification("Save Screenshot", 1);
		}else{
			AndroidNative.ShowToastNotification("画像を保存しました。", 1);
		}
	}
}
