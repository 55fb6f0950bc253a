/*
 * Counts delayTime down by frame time and activates obj once, on the first frame the remaining
 * time falls below zero.
 */
using UnityEngine;

public class calneniaDelayActive : MonoBehaviour
{

	public float delayTime;
	public GameObject obj;
	
	private bool flag = true;
	
	// Update is called once per frame
	void Update ()
	{
		if(flag){
			delayTime -= Time.deltaTime;
	        if (delayTime < 0){
				obj.SetActive(true);
				flag=false;
			}
		}
	}
}
