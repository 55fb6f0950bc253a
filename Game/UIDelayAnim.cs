using UnityEngine;

public class UIDelayAnim : MonoBehaviour
{
	public float delayTime;
	
	private bool flagCount = true;
		
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
        if(flagCount){
            // Plays once after the delay, counted down in frame time.
            if(delayTime < 0){
				gameObject.animation.Play();
				flagCount = false;
			}
			delayTime -= Time.deltaTime;
		}
	    
	}
}
