using UnityEngine;

public class UIButtonReview : MonoBehaviour
{
	public string urlEnglish;
	public string urlJapan;
	public string urlAndroid;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Always opens the Android link; the other two URLs are not read here.
	/// </summary>
	void Review(){
		Application.OpenURL(urlAndroid);
	}
	
	void OnClick(){
		Review();
	}
}
