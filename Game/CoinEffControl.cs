/*
 * Flies a coin effect upward: a random sideways step shrinks 10% per frame, a random upward step
 * grows 10%, and the object is destroyed once y passes 380.
 */
using UnityEngine;

public class CoinEffControl : MonoBehaviour {
	
	private float moveX;
	
	private float newX;
	private float newY;
	
	private float moveY = 0.5f;
	
	// Use this for initialization
	void Start () {
		moveX = Random.Range(-10f, 10f);	
		moveY = Random.Range(0.25f, 1f);	
	}
	
	// Update is called once per frame
	void Update () {
		newX = transform.localPosition.x + moveX;
		newY = transform.localPosition.y + moveY;
		
		moveY *= 1.1f;
		moveX *= 0.9f;
		
		transform.localPosition = new Vector3(newX, newY, 0);
		if(newY > 380){
			Destroy(gameObject);
		}
	}
}
