using UnityEngine;

public class calneniaBGMSpawn : MonoBehaviour {

	public GameObject bgmObj;
	
	// Use this for initialization
	void Start () {
		// Spawns the music only if no copy exists, so scene reloads keep one persistent track.
		if(null == GameObject.Find("_BGM(Clone)")){
			GameObject bgm = Instantiate(bgmObj) as GameObject;
			DontDestroyOnLoad(bgm);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
