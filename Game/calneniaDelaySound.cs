using UnityEngine;

public class calneniaDelaySound : MonoBehaviour {

	public float delayTime;
	private bool flag=true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(flag){
			// Plays on the first frame after the delay has run below zero, and only once.
			if (delayTime < 0){
				audio.Play();
				flag=false;
			}
			else{
				delayTime -= Time.deltaTime;
			}
		}
	}
}
