/*
 * Store screen that shows the selected character's name and its "LevelUp" sprite when loaded.
 * Purchase button numbers are passed to Soomla.Store.KS_SoomlaWindow.ButtonClicked.
 */
using UnityEngine;

public class KSStore : KSMenu {
	
	public int smallBag = 0;
	public int largeBag = 1;
	public int characterMax = 2;
	public int allMax = 3;
	
	public UILabel selectedCharacter;
	public UISprite selectedCharacterSprite;

	public override void Load()
	{
		
		// Load and Unload show and hide all direct children of this object.
		foreach(Transform child in transform)
			child.gameObject.SetActive(true);
		selectedCharacter.text = SaveDataManager.saveData.session.selectedCharacter.ToString();
		selectedCharacterSprite.spriteName = "LevelUp" + SaveDataManager.saveData.session.selectedCharacter.ToString();
		
	}
	
	public override void Unload()
	{
		foreach(Transform child in transform)
			child.gameObject.SetActive(false);
	}
	
	public void SackOGoldClick(int buttonNumber)
	{
		print(buttonNumber);
		Soomla.Store.KS_SoomlaWindow.ButtonClicked(buttonNumber);
		
	}
	
	
}
