using UnityEngine;

public class NextAnimPlay : MonoBehaviour
{

	public string[] nextAnim;
	
	// Use this for initialization
	void Start ()
	{
		foreach(string temp in nextAnim){
			// Each queued clip waits for the clips before it to finish.
			animation.PlayQueued(temp, QueueMode.CompleteOthers);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
