/*
 * Runs the gallery screen. On each enable it refreshes the list entries, building maxLevel of them
 * from the listObj prefab the first time. On close it plays a wipe and then either loads the
 * ending scene or shows an interstitial ad and destroys the screen.
 */
using UnityEngine;
using System.Collections;

public class ZukanManager : MonoBehaviour {

	public GameObject animObj;
	public string closeAnimName;
	
	public GameObject listObj;
	public GameObject listRootObj;
	
	public UIGrid gridObj;
	public GameObject uiHome;
	
	public Animation wipeAnim;
	public string wipeInAnimName;
	public string wipeOutAnimName;
	
	public UILabel completeLabel;
	
	public GameObject endingButton;
	
	public CalneniaAdManager adManager;
	public CharaCustomControl charaCustom;
	
	private bool isEnding;
	
	private int maxLevel = 30;
	
	void OnEnable(){
		ZukanReset();
	}
	
	void Update () {
		
	}
	public void ZukanReset(){
		// Existing children are refreshed in place using their child index; new entries are
		// created only when the list root is empty.
		if(0 < listRootObj.transform.childCount){
			for(int i=0, j=listRootObj.transform.childCount; i<j; i++){
				Transform temp = listRootObj.transform.GetChild(i);
				temp.gameObject.SendMessage("ResetListObj", i);
			}
		} 
		else {
			for(int i=0; i<maxLevel; i++){
				GameObject obj = Instantiate(listObj) as GameObject;
				obj.SendMessage("ResetListObj", i);
				
				obj.transform.parent = listRootObj.transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
			}
			// The grid is enabled only after all 30 entries are parented under the list root.
			gridObj.enabled = true;
		}
		
		charaCustom.Reset();
	}
	
	public void ZukanClose(){
		wipeAnim.Play(wipeInAnimName);
		
		if(isEnding){
			Application.LoadLevel("ending");
		}
		else {
			adManager.showInters();
			StartCoroutine("DestroyMine");
		}
	}
	
	IEnumerator DestroyMine(){
		// Waits 0.333 s after the wipe-in starts, then moves the home UI 2000 units left, plays
		// the wipe-out and destroys this whole root hierarchy.
		yield return new WaitForSeconds(0.333f);
		uiHome.transform.Translate(-2000f, 0, 0);
		
		wipeAnim.Play(wipeOutAnimName);
		Destroy(transform.root.gameObject);
	}
}
