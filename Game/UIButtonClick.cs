using UnityEngine;

public class UIButtonClick : MonoBehaviour {
	
	private GameManager gManager;

	// Use this for initialization
	void Start () {
	
		gManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// A single tap counts as one point; GameManager multiplies it by level.
	/// </summary>
	public void ClickPlayer () {
		
		gManager.SetClick(1);
		
	}
}
