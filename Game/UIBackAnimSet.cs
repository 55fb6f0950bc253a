/*
 * OnClick forwards animNumber to SetNumberBackAnimation on backButtonObj.
 */
using UnityEngine;

public class UIBackAnimSet : MonoBehaviour {

    public GameObject backButtonObj;
    public int animNumber;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnClick() {
		// With default options, SendMessage logs an error if nothing on backButtonObj handles it.
		backButtonObj.SendMessage("SetNumberBackAnimation", animNumber);
	}
}
