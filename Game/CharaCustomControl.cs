/*
 * Applies a per-character look to a set of UISprite parts, keyed by the character index saved
 * under "charaNow". It picks that character's atlas, a separate ear atlas and sprite name, hair
 * and eye tints, and whether the ear part is shown. These values live in PlayerPrefs under keys
 * built as "chara" plus a two-digit index plus a suffix. Without isEnding, scroll bars supply and
 * save the colors and an ear button flips the flag; with isEnding set, stored colors are painted
 * straight onto the sprites.
 */
using UnityEngine;

public class CharaCustomControl : MonoBehaviour
{
    public bool isEnding;
    public UIAtlas[] charaAtlas;
    public UIAtlas[] mimiAtlas;
    public UISprite[] partsSprite;
    public UISprite kemomimiSprite;
    public CharaChangeButtonSelect selectChara;
    public CharaEarChangeButton earSwitch;
    public UIScrollBar[] hairColor;
    public UIScrollBar[] eyeColor;
    /// <summary>
    /// Index into charaAtlas and the two-digit key prefix; Reset reloads it from PlayerPrefs.
    /// </summary>
    private int charaNow;
    /// <summary>
    /// Read from "charaUseNow"; its tens pick the ear atlas and it also sets the ear sprite name.
    /// </summary>
    private int mimiNow;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void ChangeChara(int flag)
    {
        // Written before Reset because Reset reads the index back from PlayerPrefs and overwrites
        // charaNow.
        PlayerPrefs.SetInt("charaNow", flag);
        charaNow = flag;
        this.Reset();
        selectChara.Reset();
    }


    public void ChangeColor()
    {
        if (isEnding)
        {
            // Ending mode has no sliders, so colors come from the saved keys, using 0.5 for any
            // missing channel; for example, charaNow 3 reads "chara03hairR".
            Color hairc = new Color(PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "hairR", 0.5f),
                PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "hairG", 0.5f),
                PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "hairB", 0.5f));
            Color eyec = new Color(PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "eyeR", 0.5f),
                PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "eyeG", 0.5f),
                PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "eyeB", 0.5f));
            // In this branch the tints also reach parts 12 and 11, which the slider branch leaves
            // unchanged.
            partsSprite[3].color = hairc;
            partsSprite[7].color = hairc;
            partsSprite[2].color = hairc;
            partsSprite[12].color = hairc;
            partsSprite[1].color = eyec;
            partsSprite[11].color = eyec;
        }
        else
        {
            // Slider values are used directly as RGB channels; nothing is stored until SaveColor
            // runs.
            partsSprite[3].color = new Color(hairColor[0].value, hairColor[1].value, hairColor[2].value);
            partsSprite[7].color = new Color(hairColor[0].value, hairColor[1].value, hairColor[2].value);
            partsSprite[2].color = new Color(hairColor[0].value, hairColor[1].value, hairColor[2].value);
            partsSprite[1].color = new Color(eyeColor[0].value, eyeColor[1].value, eyeColor[2].value);
        }
    }


    public void ResetColorUI()
    {
        if (!isEnding)
        {
            Debug.Log("CharaCustomControl:ResetColorUI");
            // Loads the saved channels into the scroll bars, or 0.5 when unsaved; this branch does
            // not set sprite colors itself.
            hairColor[0].value = PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "hairR", 0.5f);
            hairColor[1].value = PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "hairG", 0.5f);
            hairColor[2].value = PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "hairB", 0.5f);
            eyeColor[0].value = PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "eyeR", 0.5f);
            eyeColor[1].value = PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "eyeG", 0.5f);
            eyeColor[2].value = PlayerPrefs.GetFloat("chara" + charaNow.ToString("00") + "eyeB", 0.5f);
        }
        else
        {
            this.ChangeColor();
        }
    }


    public void SetEar()
    {
        // A missing ear key defaults to 1, so the ear part shows unless 0 was stored; the button
        // gets true when the ear is hidden.
        if (PlayerPrefs.GetInt("chara" + charaNow.ToString("00") + "ear", 1) == 0)
        {
            partsSprite[8].gameObject.SetActive(false);
            if (!isEnding)
            {
                earSwitch.UIReset(true);
            }
        }
        else
        {
            partsSprite[8].gameObject.SetActive(true);
            if (!isEnding)
            {
                earSwitch.UIReset(false);
            }
        }
    }


    public void SwitchEar()
    {
        // Flips the stored flag between 0 and 1, and any other nonzero value becomes 0; SetEar
        // then applies the new value.
        if (PlayerPrefs.GetInt("chara" + charaNow.ToString("00") + "ear", 1) == 0)
        {
            PlayerPrefs.SetInt("chara" + charaNow.ToString("00") + "ear", 1);
        }
        else
        {
            PlayerPrefs.SetInt("chara" + charaNow.ToString("00") + "ear", 0);
        }
        this.SetEar();
    }


    public void SaveColor()
    {
        Debug.Log("CharaCustomControl:SaveColor");
        PlayerPrefs.SetFloat("chara" + charaNow.ToString("00") + "hairR",hairColor[0].value);
        PlayerPrefs.SetFloat("chara" + charaNow.ToString("00") + "hairG", hairColor[1].value);
        PlayerPrefs.SetFloat("chara" + charaNow.ToString("00") + "hairB", hairColor[2].value);
        PlayerPrefs.SetFloat("chara" + charaNow.ToString("00") + "eyeR", eyeColor[0].value);
        PlayerPrefs.SetFloat("chara" + charaNow.ToString("00") + "eyeG", eyeColor[1].value);
        PlayerPrefs.SetFloat("chara" + charaNow.ToString("00") + "eyeB", eyeColor[2].value);
    }

    public void Reset()
    {
        // Atlases are set first, then colors and ear, so those later calls read the keys for the
        // new charaNow.
        charaNow = PlayerPrefs.GetInt("charaNow", 0);
        foreach (UISprite spr in partsSprite)
        {
            spr.atlas = charaAtlas[charaNow];
        }
        mimiNow = PlayerPrefs.GetInt("charaUseNow", 0);
        // The tens pick the ear atlas: mimiNow 14 gives mimiAtlas[1] and sprite "15", negative
        // values fall to mimiAtlas[0], and 20 or above uses mimiAtlas[2].
        if (mimiNow < 10)
        {
            kemomimiSprite.atlas = mimiAtlas[0];
        }
        else
        {
            if (mimiNow < 20)
            {
                kemomimiSprite.atlas = mimiAtlas[1];
            }
            else
            {
                kemomimiSprite.atlas = mimiAtlas[2];
            }
        }
        kemomimiSprite.spriteName = (mimiNow + 1).ToString("00");
        this.ResetColorUI();
        this.SetEar();
    }

    private void OnEnable()
    {
        // Runs on each enable, so the display matches the current PlayerPrefs.
        this.Reset();
    }
}
