using UnityEngine;

public class TotalTimeManager : MonoBehaviour {

	private int totalTime;
	
	// Use this for initialization
	void Start () {
		totalTime = PlayerPrefs.GetInt("totalTime", 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Saves total play time as the stored base plus this session's seconds when the app goes to
	/// the background.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		
		if(pauseStatus){
			Debug.Log("TotalTimeManager: applicationWillResignActive or onPause");
			// The base read in Start never changes, so repeated pauses overwrite rather than add
			// to each other.
			PlayerPrefs.SetInt("totalTime", totalTime + Mathf.RoundToInt(Time.time));
		}else {
			Debug.Log("TotalTimeManager: applicationDidBecomeActive or onResume");
			// Back to the base, as the stats screen adds this session's seconds to it.
			PlayerPrefs.SetInt("totalTime", totalTime);
		}
		
	}
	
	
	void OnApplicationQuit(){
		
		PlayerPrefs.SetInt("totalTime", totalTime + Mathf.RoundToInt(Time.time));
		
	}
		
}
