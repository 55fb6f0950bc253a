/*
 * When Auto is invoked, passes setTime to SetAutoClick on the AutoClickManager object found by
 * name.
 */
using UnityEngine;

public class UIButtonAuto : MonoBehaviour {
	
	public int setTime;
	
	private AutoClickManager manager;

	// Use this for initialization
	void Start () {
		manager = GameObject.Find("AutoClickManager").GetComponent<AutoClickManager>();
	
	}
	
	public void Auto () {
		
		manager.SetAutoClick(setTime);
		
	}
}
