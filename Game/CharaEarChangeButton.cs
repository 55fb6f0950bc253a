/*
 * Shows one of two ear-toggle objects when SetEar calls UIReset, and on click asks the linked
 * CharaCustomControl to flip the stored ear flag.
 */
using UnityEngine;

public class CharaEarChangeButton : MonoBehaviour
{
    public GameObject[] earSwitch;
    public CharaCustomControl chara;

    private void Start()
    {
    }

    public void UIReset(bool flag)
    {
        // true, meaning the ear is hidden, shows earSwitch[0].
        if (flag)
        {
            earSwitch[0].SetActive(true);
            earSwitch[1].SetActive(false);
        }
        else
        {
            earSwitch[0].SetActive(false);
            earSwitch[1].SetActive(true);
        }
    }

    private void OnClick()
    {
        chara.SwitchEar();
    }
}
