using UnityEngine;

public class calneniaScreenCapture : MonoBehaviour {
	
	public int captureSize;
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.C)){
			// The file name comes from the clock, so each capture keeps its own file; the second
			// argument scales the resolution.
			Application.CaptureScreenshot(System.DateTime.Now.ToString("yyyyMMddHHmmssfff") +  ".png", captureSize);
		}
	}
}
