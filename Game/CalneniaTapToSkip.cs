using UnityEngine;

public class CalneniaTapToSkip : MonoBehaviour
{
	public string nextScene;
	
	// Use this for initialization
	void Start (){
	
	}
	
	// Update is called once per frame
	void Update (){
		// Any tap or click release loads the next scene.
		if(Input.GetMouseButtonUp(0)){
			Application.LoadLevel(nextScene);
		}
	}
}
