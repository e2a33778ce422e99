// Stand-in for the IMGUI ComboBox helper script: a button that opens a list; a list entry pressed
// through GUI.Button becomes the selection.
using UnityEngine;

public class ComboBox
{
	Rect rect;
	GUIContent buttonContent;
	GUIContent[] listContent;
	bool isClickedComboButton;
	int selectedItemIndex;

	public ComboBox(Rect rect, GUIContent buttonContent, GUIContent[] listContent, string buttonStyle, string boxStyle, GUIStyle listStyle)
	{
		this.rect = rect;
		this.buttonContent = buttonContent;
		this.listContent = listContent;
	}

	public int SelectedItemIndex { get { return selectedItemIndex; } set { selectedItemIndex = value; } }

	public int Show()
	{
		if (GUI.Button(rect, buttonContent))
			isClickedComboButton = !isClickedComboButton;
		if (isClickedComboButton)
		{
			int picked = GUI.SelectionGrid(rect, selectedItemIndex, listContent, 1, null);
			if (picked != selectedItemIndex)
			{
				selectedItemIndex = picked;
				buttonContent = listContent[picked];
				isClickedComboButton = false;
			}
		}
		return selectedItemIndex;
	}
}
