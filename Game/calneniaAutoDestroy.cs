/*
 * Destroys its own game object destroyTime seconds after starting, through a coroutine started by
 * name.
 */
using UnityEngine;
using System.Collections;

public class calneniaAutoDestroy : MonoBehaviour {

	public float destroyTime;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("doDestroy");
	}
	
	IEnumerator  doDestroy () {
		yield return new WaitForSeconds(destroyTime);
		Destroy(gameObject);
	}
}
