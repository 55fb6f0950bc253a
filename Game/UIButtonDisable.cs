using UnityEngine;

public class UIButtonDisable : MonoBehaviour
{
	public GameObject disableObj;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Hides the target object; nothing here shows it again.
	/// </summary>
	void OnClick(){
		disableObj.SetActive(false);
	}
}
