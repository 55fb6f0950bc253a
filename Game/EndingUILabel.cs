using UnityEngine;

public class EndingUILabel : MonoBehaviour
{
    public string[] jpText;
    public string[] enText;
    public string saveFlag = "charaNow";
    private CalneniaLocalizeRoot root;
    private UILabel myLabel;

    /// <summary>
    /// This needs an object named "CalneniaLocalizeRoot" in the scene and a UILabel on this object.
    /// </summary>
    private void Start()
    {
        int index = PlayerPrefs.GetInt(this.saveFlag, 0);
        this.root = GameObject.Find("CalneniaLocalizeRoot").GetComponent<CalneniaLocalizeRoot>();
        // True selects English. Both text arrays need an entry for every stored index.
        bool isEnglish = this.root.GetLocalize();
        this.myLabel = gameObject.GetComponent<UILabel>();
        if (isEnglish)
        {
            this.myLabel.text = this.enText[index];
        }
        else
        {
            this.myLabel.text = this.jpText[index];
        }
    }

    private void Update()
    {
    }
}
