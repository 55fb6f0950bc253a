/*
 * Keeps this object across scene loads; until the "iOSReview" preference is set, downloads a text
 * file each run and sets the preference to 1 when the whole body is exactly "OK".
 */
using UnityEngine;
using System.Collections;

public class CalneniaCheckReview : MonoBehaviour
{	
	private string XMLFilePath = "http://review-check.example/rKemomimi.xml";
	
	void Awake(){
  		DontDestroyOnLoad (gameObject);
	}
	
    IEnumerator Start(){
		if(PlayerPrefs.GetInt("iOSReview", 0) == 0){
			WWW www = new WWW(XMLFilePath);

			yield return www;
	
			Debug.Log("www:"+ www.text);
			if("OK" == www.text){
				PlayerPrefs.SetInt("iOSReview", 1);
			}
		}
	}
	
	void Update(){
	}
}
