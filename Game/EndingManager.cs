/*
 * Once at Start, gives every listed sprite the atlas for the character index stored under
 * "charaNow", which defaults to 0.
 */
using UnityEngine;

public class EndingManager : MonoBehaviour
{
    public UIAtlas[] charaAtlas;
    public UISprite[] sprites;

    private void Start()
    {
        int charaNow = PlayerPrefs.GetInt("charaNow", 0);
        foreach (UISprite spr in sprites)
        {
            spr.atlas = charaAtlas [charaNow];
        }
    }

    private void Update()
    {
    }
}
