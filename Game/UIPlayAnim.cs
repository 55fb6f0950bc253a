using UnityEngine;

public class UIPlayAnim : MonoBehaviour {

	public GameObject obj;
	public string animationName;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Plays the named clip on the target object, not on this one.
	/// </summary>
	public void PlayAnim(){
		obj.animation.Play(animationName);
	}
	
	void OnClick()
	{
		PlayAnim();
	}
}
