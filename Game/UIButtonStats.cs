/*
 * Switches between home and stats screens behind a wipe: after eipeTime the stats UI is shown or
 * hidden and the home UI shifted 2000 units right or back left, then the wipe plays out.
 */
using UnityEngine;
using System.Collections;

public class UIButtonStats : MonoBehaviour {
	
	public Animation wipeAnim;
	public string wipeInAnimName;
	public string wipeOutAnimName;
	
	public GameObject uiStats;
	public GameObject uiHome;
	
	public float eipeTime;
	
	public bool isBackButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		
		wipeAnim.Play(wipeInAnimName);
		StartCoroutine("ClickAfter");

	}
	
	IEnumerator ClickAfter(){
		
		yield return new WaitForSeconds(eipeTime);

		if(isBackButton){

			uiStats.SetActive(false);
			// Undoes the +2000 shift made when the stats screen opened.
			uiHome.transform.Translate(-2000, 0, 0);			
			wipeAnim.Play(wipeOutAnimName);
			


		}else{
			
			uiStats.SetActive(true);
			uiHome.transform.Translate(2000, 0, 0);
			wipeAnim.Play(wipeOutAnimName);
			
			
		}
		
	}	
	
}
