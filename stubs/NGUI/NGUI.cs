// Stand-in for NGUI: the widgets that the scripts use keep their state (text, sprite name, colour,
// size, slider value); nothing is drawn. A click reaches a widget as the OnClick message, and a
// UIButton runs the methods that the scene wired to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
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

// NGUI's button: on the OnClick message it runs the delegates that the scene wired to it.
public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled = true;

	void OnClick()
	{
		if (isEnabled)
			EventDelegate.Execute(onClick);
	}
}

// A call of a public method on a component, with the arguments that the scene gave it.
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;

	public EventDelegate(MonoBehaviour target, string methodName, params object[] parameters)
	{
		this.target = target;
		this.methodName = methodName;
		this.parameters = parameters;
	}

	public void Execute()
	{
		if (target == null)
			return;
		MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public, null, Array.ConvertAll(parameters, p => p.GetType()), null)
			?? target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public);
		object result = m.Invoke(target, parameters.Length == m.GetParameters().Length ? parameters : null);
		if (result is IEnumerator)
			target.StartCoroutine((IEnumerator)result);
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
			d.Execute();
	}
}
