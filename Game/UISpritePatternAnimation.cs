/*
 * Cycles a UISprite through spriteName, holding each entry for the seconds at the same index in
 * spriteTime and wrapping to the start.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UISpritePatternAnimation : MonoBehaviour
{
	public string[] spriteName;
	public float[] spriteTime;
	
	private float nextTime;
	
	private UISprite mSprite;
	
	private int countNow;
	
	// Use this for initialization
    void Start ()
	{
		if (mSprite == null) 
		{
			mSprite = GetComponent<UISprite>();
		}
		// Both arrays need at least one entry and matching lengths; the first name is not applied
		// here, only its hold time.
		nextTime = spriteTime[0];
	}
	
	// Update is called once per frame
	void Update ()
	{
		nextTime -= Time.deltaTime;
		if(nextTime < 0){
			countNow += 1;
			if(countNow >= spriteName.Length){
				// With three names, the index runs 1, 2, 0, 1, and so on.
				countNow = 0;
			}
			nextTime = spriteTime[countNow];
			mSprite.spriteName = spriteName[countNow];
		}
	}
}
