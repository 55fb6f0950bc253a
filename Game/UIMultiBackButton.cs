using UnityEngine;

public class UIMultiBackButton : MonoBehaviour {

	public MultiBackAnimations[] animationList;
	/// <summary>
	/// Index of the animationList entry the next click plays; it starts at the first entry and
	/// changes only through SetNumberBackAnimation.
	/// </summary>
	private int numberNow = 0;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick () {
		Debug.Log("UIMultiBackButton:OnClick:numberNow=" + numberNow);
		// The component is enabled before Play so the chosen clip runs.
		animationList[numberNow].animObj.animation.enabled = true;
		animationList[numberNow].animObj.animation.Play(animationList[numberNow].animName);
	}

	public void SetNumberBackAnimation(int num)
	{
		numberNow = num;
	}

	/// <summary>
	/// Serializable lets Unity edit each object and clip pair in the inspector.
	/// </summary>
	[System.Serializable]
	public class MultiBackAnimations
	{
		public GameObject animObj;
		public string animName;
	}
}
