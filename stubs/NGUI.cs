// Stand-in for the NGUI widgets that the scripts use (UIWidget, UISprite, UILabel, UIAtlas,
// UIScrollBar, UIGrid). Nothing is drawn: the widgets only hold what the scripts set.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1);

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
	public float fillAmount = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
}

// No art here: an atlas is a blank placeholder.
public class UIAtlas : MonoBehaviour
{
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

// Lays its children out in rows when it starts.
public class UIGrid : MonoBehaviour
{
	public int maxPerLine = 5;
	public float cellWidth = 200;
	public float cellHeight = 200;

	void Start()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).localPosition = new Vector3(i % maxPerLine * cellWidth, -(i / maxPerLine) * cellHeight);
		}
	}
}
