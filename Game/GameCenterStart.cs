using UnityEngine;

public class GameCenterStart : MonoBehaviour {
	// Use this for initialization
	
	void Start () {
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ProcessAuthentication (bool success) {
		if (success) {

		} else {
			// Only failure is logged; success does nothing.
			Debug.Log ("Failed to authenticate");
		}
	}
}
