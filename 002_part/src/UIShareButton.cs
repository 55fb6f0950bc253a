using UnityEngine;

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
	/// With capture on, the screenshot is requested just before sharing and saved under
	/// persistentDataPath, so the file may not be written yet when it is shared.
	/// </summary>
	void Share(){
		if(isCapture){
			Application.CaptureScreenshot("screenshot.png");
			pic = imagePath;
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
		Share();
	}
}
