/*
 * Level selection screen that builds one button per saved level on first Load and records the
 * chosen starting level in the save settings. Buttons call back into SelectLevel, which has each
 * button redraw its own sprite. UpdateMenuFields shows the session's character, level and weapons.
 * StartGame saves, starts the menu transition and loads the loading-screen scene five seconds
 * later.
 */
using UnityEngine;
using System.Collections.Generic;

public class KSLevelSelect : KSMenu {
	
	public UILabel labelCharacter;
	public UILabel labelLevel;
	public UILabel labelPrimaryWeapon;
	public UILabel labelSecondaryWeapon;
	
	public MenuManager manager;
	
	public GameObject scrollView;
	public GameObject levelButtonPrefab;
	private List<GameObject> levelButtons;
	
	private bool initialized = false;
	
	public override void Load() {
		
		foreach(Transform child in transform)
			child.gameObject.SetActive(true);
		// initialized limits Init to one run, so later Loads reuse the buttons already in the
		// scroll view.
		if(!initialized)
			Init();
		
		UpdateMenuFields();
	}
	
	public override void Unload() {
		foreach(Transform child in transform)
			child.gameObject.SetActive(false);
	}
	
	private void Init()
	{
		levelButtons = new List<GameObject>();
		for(int i = 0; i < SaveDataManager.saveData.levels.Count; i++)
		{
			GameObject newButton = Instantiate(levelButtonPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			newButton.transform.parent = scrollView.transform;
			newButton.transform.localPosition = Vector3.zero;
			newButton.transform.localScale = Vector3.one;

			// Each button sits 280 units right of the previous one, so button i ends at x = 280 *
			// i; the third is at 560.
			if(i > 0)
				newButton.transform.localPosition = new Vector3(levelButtons[i-1].transform.localPosition.x + 280, 0, 0);
			
			newButton.SetActive(true);
			newButton.GetComponent<LevelButton>().level = SaveDataManager.saveData.levels[i].name;
			newButton.GetComponent<LevelButton>().myLevelSelect = SelectLevel;
			newButton.GetComponent<LevelButton>().init = true;
			
			// The starting level shows as selected even if marked locked. Other levels get the
			// unlocked or locked sprite.
			if(SaveDataManager.saveData.levels[i].name == SaveDataManager.saveData.settings.startingLevel)
				newButton.GetComponent<UISprite>().spriteName = SaveDataManager.saveData.levels[i].spritePrefix + "_Selected";
			else if(SaveDataManager.saveData.levels[i].unlocked == true)
				newButton.GetComponent<UISprite>().spriteName = SaveDataManager.saveData.levels[i].spritePrefix + "_UnSelected";
			else
				newButton.GetComponent<UISprite>().spriteName = SaveDataManager.saveData.levels[i].spritePrefix + "_Locked";

			levelButtons.Add(newButton);
		}
		
		initialized = true;
	}
	
	public void SelectLevel(Levels level)
	{
		SaveDataManager.saveData.settings.startingLevel = level;
		
		foreach(GameObject button in levelButtons)
			button.GetComponent<LevelButton>().ToggleSelected();
		
		UpdateMenuFields();
	}
	
	public void StartGame()
	{
		Unload();
		SaveDataManager.SaveData();
		manager.TransitionToBattle();
		Invoke("TransitionScene", 5.0f);
	}
	
	private void TransitionScene()
	{
		Application.LoadLevel("LoadingScreen");
	}
	
	public void Cancel()
	{
		Unload();
	}
	
	private void UpdateMenuFields()
	{
		labelCharacter.text = SaveDataManager.saveData.session.selectedCharacter.ToString();
		labelLevel.text = SaveDataManager.saveData.settings.startingLevel.ToString();
		labelPrimaryWeapon.text = SaveDataManager.saveData.session.primaryWeapon.ToString();
		labelSecondaryWeapon.text = SaveDataManager.saveData.session.secondaryWeapon.ToString();
	}
}
