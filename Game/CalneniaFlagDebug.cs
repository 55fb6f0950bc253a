/*
 * When debugMode is on, draws two buttons at the bottom left that set every preference key listed
 * in saveData to 1 or to 0.
 */
using UnityEngine;

public class CalneniaFlagDebug : MonoBehaviour
{
	public bool debugMode;
	public string[] saveData;
	
	// Use this for initialization
	void Start (){
	
	}
	
	// Update is called once per frame
	void Update (){
	
	}
	
	void  OnGUI (){
	    if(debugMode){
			float width = Screen.width;
			float height = Screen.height;
			
			// Rects are measured up from the bottom edge, so FULL OPEN is the lowest 100-pixel
			// band and FULL CLOSE sits directly above it.
			if(GUI.Button(new Rect(0, height-100, width/3, 100), "FULL OPEN") ){
				foreach(string temp in saveData){
					PlayerPrefs.SetInt(temp, 1);
				}
			}
	
			if(GUI.Button(new Rect(0, height-200, width/3, 100), "FULL CLOSE") ){
				foreach(string temp in saveData){
					PlayerPrefs.SetInt(temp, 0);
				}
			}
		}
	}
}
