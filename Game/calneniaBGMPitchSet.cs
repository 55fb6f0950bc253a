/*
 * Sets the pitch of the persistent background-music clone, found by name, to newPitch, and does
 * nothing when no clone exists.
 */
using UnityEngine;

public class calneniaBGMPitchSet : MonoBehaviour
{

	public float newPitch;
	
	// Use this for initialization
	void Start ()
	{
		GameObject bgm = GameObject.Find ("_BGM(Clone)");
		if(bgm != null){
			AudioSource aSource = bgm.GetComponent<AudioSource>();
			aSource.pitch = newPitch;
		}
	}
}
