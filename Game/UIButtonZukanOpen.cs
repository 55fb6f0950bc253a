/*
 * Opens the collection screen behind a wipe, instantiating a copy of zukanUI after eipeTime and
 * moving the home UI 2000 units right.
 */
using UnityEngine;
using System.Collections;

public class UIButtonZukanOpen : MonoBehaviour {

	public Animation wipeAnim;
	public string wipeInAnimName;
	public string wipeOutAnimName;
	
	public GameObject uiHome;
	public GameObject zukanUI;
	public GameObject newObj;
	
	public float eipeTime;
	
	private bool isClick;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		
		// Ignored while a "UI Root heroList(Clone)" object exists or a previous click is still
		// waiting on its wipe.
		if(null == GameObject.Find("UI Root heroList(Clone)") && isClick==false){
			
			newObj.SetActive(false);
			
			wipeAnim.Play(wipeInAnimName);
			StartCoroutine("ClickAfter");
			isClick = true;
			
		}
		
	}
	
	IEnumerator ClickAfter(){
		
		yield return new WaitForSeconds(eipeTime);
		
		GameObject newZukan = Instantiate(zukanUI) as GameObject;
		newZukan.SetActive(true);
		
		uiHome.transform.Translate(2000, 0, 0);
		wipeAnim.Play(wipeOutAnimName);
		
		isClick = false;
		
	}
}
