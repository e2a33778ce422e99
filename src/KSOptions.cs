/*
 * One component serves both the options and credits screens, chosen by menuType. Options mode
 * redraws the audio and handedness sprites from the save settings; other modes flip the credits
 * objects on Load.
 */
using UnityEngine;

public class KSOptions : KSMenu {
	
	public UISprite audioButton;
	public UISprite handButton;
	
	public GameObject[] creditsObjects;
	
	public override void Load()
	{
		if(menuType == MenuState.Options)
		{
			UpdateOptionsFields();
		}
		else
		{
			ToggleCreditVisibility();
		}
	}
	public override void Unload()
	{
		ToggleCreditVisibility();
	}
	
	public void ToggleAudio()
	{
		SaveDataManager.saveData.settings.soundEnabled = !SaveDataManager.saveData.settings.soundEnabled;
		// The listener volume follows the flag, so sound is either fully on or fully muted.
		AudioListener.volume = SaveDataManager.saveData.settings.soundEnabled ? 1 : 0;
		
		UpdateOptionsFields();
	}
	
	public void ToggleHandedness()
	{
		SaveDataManager.saveData.settings.leftHanded = !SaveDataManager.saveData.settings.leftHanded;
		UpdateOptionsFields();
	}
	
	/// <summary>
	/// Each object's own active state is inverted, so a Load followed by Unload puts them back as
	/// they were.
	/// </summary>
	private void ToggleCreditVisibility()
	{
		for(int i = 0; i < creditsObjects.Length; i++)
			creditsObjects[i].SetActive(!creditsObjects[i].activeSelf);
	}
	
	private void UpdateOptionsFields()
	{
		if(SaveDataManager.saveData.settings.soundEnabled)
		{
			audioButton.spriteName = "Audio_Active";
		}
		else
		{
			audioButton.spriteName = "Audio_InActive";
		}
		
		if(!SaveDataManager.saveData.settings.leftHanded)
		{
			handButton.spriteName = "Handed_R";
		}
		else
		{
			handButton.spriteName = "Handed_L";
		}
	}

}
