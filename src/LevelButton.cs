/*
 * Button for one level: OnClick forwards its level to the myLevelSelect callback only after init
 * is set and while that level is unlocked.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour
{
	public Levels level;
	public LevelSelect myLevelSelect;
	
	public delegate void LevelSelect(Levels level);

	public bool init;
	
	public void OnClick()
	{
		if(init)
		{
			if(SaveDataManager.saveData.levels.Find(delegate(LevelStats levelStat) { return levelStat.name == level; }).unlocked == true)
			{
				myLevelSelect(level);
			}
		}
	}
	
	public void ToggleSelected()
	{
		if(SaveDataManager.saveData.levels.Find(delegate(LevelStats levelStat) { return levelStat.name == level; }).unlocked == true)
		{
			// The prefix is the sprite name up to the first underscore, so "X_UnSelected" becomes
			// "X_Selected" when this is the starting level. Locked buttons keep their sprite.
			string prefix = GetComponent<UISprite>().spriteName.Substring(0,GetComponent<UISprite>().spriteName.IndexOf('_'));
			GetComponent<UISprite>().spriteName = SaveDataManager.saveData.settings.startingLevel == level ? prefix + "_Selected" : prefix + "_UnSelected";
		}
	}
}
