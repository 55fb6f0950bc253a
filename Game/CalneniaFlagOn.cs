/*
 * Writes flagInput under the preference key flagName once, when the object starts.
 */
using UnityEngine;

public class CalneniaFlagOn : MonoBehaviour
{
	public string flagName;
	public int flagInput;
	
	void Start ()
	{
		PlayerPrefs.SetInt(flagName, flagInput);
	}
	
	void Update ()
	{
	}

}
