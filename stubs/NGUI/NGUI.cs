// Stand-in for NGUI: the widgets that the scripts use keep their state (text, sprite name, colour,
// size, slider value); nothing is drawn. A click reaches a widget as the OnClick message.
using UnityEngine;

public enum UIWidgetPivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;
	public UIWidgetPivot pivot = UIWidgetPivot.Center;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public bool isVisible { get { return enabled && gameObject.activeInHierarchy && color.a > 0.001f; } }
	public void MarkAsChanged() { }
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
	public Color effectColor = Color.black;
	public bool supportEncoding = true;
	public int maxLineCount;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1;
	public bool invert;
}

public class UISlider : UIWidget
{
	public float value;
	public int numberOfSteps;
	public Transform foreground;
	public float sliderValue { get { return value; } set { this.value = value; } }
}
