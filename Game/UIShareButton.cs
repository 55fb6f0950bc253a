using UnityEngine;
using System.Collections;
using System.IO;

public class UIShareButton : MonoBehaviour
{

	public string appName;
	public string appNameEn;
	public string urlEnglish;
	public string urlJapan;
	public string urlAndroid;
	
	public bool isCapture;
	
	private string pic;
	
	private string imagePath{
		get {
			return Application.persistentDataPath+"/screenshot.png" ;
		}	
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// With capture on, the previous screenshot is removed and the share waits until the new one is
	/// written under persistentDataPath.
	/// </summary>
	IEnumerator Share(){
		if(isCapture){
			File.Delete(imagePath);
			Application.CaptureScreenshot("screenshot.png");
			pic = imagePath;
			while(!File.Exists(imagePath)){
				yield return null;
			}
		}
		// All languages share the Android URL; only the app name changes.
		if("Japanese" != Application.systemLanguage.ToString()){
			SocialConnector.Share(appNameEn + " ", urlAndroid, pic);
		}
		else {
			SocialConnector.Share(appName + " ", urlAndroid, pic );
		}
	}
	
	void OnClick(){
		StartCoroutine(Share());
	}
}
