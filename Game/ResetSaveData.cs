/*
 * Overwrites the preference key saveName with startNum each time this object starts.
 */
using UnityEngine;

public class ResetSaveData : MonoBehaviour
{

	public string saveName;
	public int startNum;
	
	void Start ()
	{
		PlayerPrefs.SetInt(saveName, startNum);
	}
}
