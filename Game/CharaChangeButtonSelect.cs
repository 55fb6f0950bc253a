using UnityEngine;

public class CharaChangeButtonSelect : MonoBehaviour {
	
	public GameObject[] selectObj;
	
	/// <summary>
	/// Shows the selection marker of the character saved as "charaNow" and hides the others.
	/// </summary>
	public void Reset(){
		
		int charaNow = PlayerPrefs.GetInt("charaNow", 0);
		for(int i = 0; i < selectObj.Length; i++){
			selectObj[i].SetActive(i == charaNow);
		}
		
	}
}
