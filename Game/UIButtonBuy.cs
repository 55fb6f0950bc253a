using UnityEngine;

public class UIButtonBuy : MonoBehaviour {

	public CalneniaIosIap ios;
	public CalneniaAndroidIab android;
	
	public int flag;
	
	public bool isInit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The init flag decides whether this button initialises billing or buys the product numbered
	/// by flag.
	/// </summary>
	void  OnClick (){
		if(isInit){
			android.init();
		}
		else{
			android.purchase (flag);
		}
	}
}
