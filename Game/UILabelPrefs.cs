using UnityEngine;

public class UILabelPrefs : MonoBehaviour {
	
	public string saveData;
	
	private UILabel label;
	
	// Use this for initialization
	void Start () {
		label = gameObject.GetComponent("UILabel") as UILabel;
		Reset ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Reset(){
		// Shows the stored integer, or 0 when the key is missing.
		label.text = PlayerPrefs.GetInt(saveData, 0).ToString ();
	}
}
