using UnityEngine;

public class AutoClickManager : MonoBehaviour {
	
	private float autoTime;
	
	// Update is called once per frame
	void Update () {
		
		// Taps the player once a frame while the time set by the auto button lasts.
		if(autoTime > 0){
			autoTime -= Time.deltaTime;
			GameManager.instance.SetClick(1);
		}
		
	}
	
	public void SetAutoClick(int setTime){
		autoTime = setTime;
	}
}
