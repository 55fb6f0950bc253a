/*
 * Writes the screen width and height in pixels into two GUIText fields once, at start.
 */
using UnityEngine;

public class calneniaCheckScreenSize : MonoBehaviour {

	public GUIText widthText;
	public GUIText heightText;
	
	// Use this for initialization
	void Start () {
		widthText.text = Screen.width.ToString ();
		heightText.text = Screen.height.ToString ();
	}
}
