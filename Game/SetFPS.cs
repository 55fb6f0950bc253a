/*
 * Applies the fps field as the application's target frame rate on start.
 */
using UnityEngine;

public class SetFPS : MonoBehaviour {

	public int fps;
	
	void Start () {
		Application.targetFrameRate = fps;
	}
	
	void Update () {
	
	}
}
