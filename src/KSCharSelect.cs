/*
 * Character selection screen that browses the saved characters, shows their stats and sells skill
 * upgrades for gold or coolant. Cycle picks a neighbouring character and SwitchCharacter records
 * it in the session. UpdateMenuFields then re-reads that choice, caches its CharacterStats in
 * stats and redraws the model, labels and skill bars. Upgrade checks the cap and balance,
 * WaitForModal confirms and charges, and ConfirmUpgrade raises the rank on stats, refreshes and
 * saves. characterModels must follow the saved characters' order, since both use one index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class KSCharSelect : KSMenu {
	
	public Characters selectedCharacter;
	public GameObject[] characterModels;
	public UISprite labelPlayer;
	public UILabel labelDescription;
	public UILabel valueCoolant;
	public UILabel valueATK;
	public UILabel valueDEF;
	public UILabel valueSPD;
	public UILabel valueAOE;
	
	public SkillBar attackBar;
	public SkillBar defenseBar;
	public SkillBar overclockBar;
	public SkillBar aoeBar;
	
	public KSModal modal;
	public GP_Upgrades achievementChecker;
	
	/// <summary>
	/// Indexed by skill level. WaitForModal reads the entry at level + 1, so a bar at level 4 needs
	/// an entry at index 5.
	/// </summary>
	public int[] goldUpgradeCosts;
	public int[] coolantUpgradeCosts;
	
	private CharacterStats stats;
	
	public override void Load() {
		UpdateMenuFields();
	}
	
	public override void Unload() {
	}
	
	public override void Cycle(SwipeDirection direction)
	{
		List<CharacterStats> characters = SaveDataManager.saveData.characters;
		
		int currentCharIndex = characters.FindIndex(delegate(CharacterStats characterStat) { return characterStat.name == selectedCharacter; });
		
		characterModels[currentCharIndex].SetActive(false);
		Characters newCharacter;
		// With the last character shown, Left steps back one and Right wraps to index 0. At index
		// 0, Left wraps to the last entry. Example with four characters at index 3: Left gives 2
		// and Right gives 0.
		if(currentCharIndex == characters.Count - 1)
		{
			newCharacter = direction == SwipeDirection.Left ? characters[currentCharIndex - 1].name : characters[0].name;
		}
		else if(currentCharIndex == 0) 
		{
			newCharacter = direction == SwipeDirection.Left ? characters[characters.Count - 1].name : characters[currentCharIndex + 1].name;
		}
		else
		{
			newCharacter = direction == SwipeDirection.Left ? characters[currentCharIndex - 1].name : characters[currentCharIndex + 1].name;
		}
		SwitchCharacter(newCharacter);
	}

	public void Upgrade(SkillBar skillbar)
	{
		if(skillbar.currency == SkillBar.CurrencyType.Gold)
		{
			if(skillbar.level < 5)
			{
				if(skillbar.price <= Soomla.Store.StoreInventory.GetItemBalance("KS_Gold"))
					StartCoroutine(WaitForModal(skillbar,"Are you sure you want to upgrade for " + skillbar.price + "G?"));
				else
				{
					// The labels briefly read "Not Enough G". CancelInvoke drops any pending
					// Invoke on this component, including an earlier refresh, so the labels return
					// three seconds after the latest failed tap.
					skillbar.UpgradeLabel.text = "Not";
					skillbar.priceLabel.text = "Enough G";
					CancelInvoke();
					Invoke("UpdateMenuFields",3.0f);

				}
			}
		}
		else
		{
			if(skillbar.level < 5)
			{
				if(skillbar.price <= Soomla.Store.StoreInventory.GetItemBalance("KS_Coolant"))
					StartCoroutine(WaitForModal(skillbar,"Are you sure you want to upgrade for " + skillbar.price + "C?"));
				else
				{
					skillbar.UpgradeLabel.text = "Not";
					skillbar.priceLabel.text = "Enough C";
					CancelInvoke();
					Invoke("UpdateMenuFields",3.0f);

				}
			}
		}
	}
	private IEnumerator WaitForModal(SkillBar skillbar, string prompt)
	{
		// Suspends this coroutine until the modal reports a click; confirmAction then tells
		// confirm from cancel.
		yield return StartCoroutine(modal.waitForConfirmation(prompt));
		if(modal.confirmAction == true)
		{
			
		
			if(skillbar.currency == SkillBar.CurrencyType.Gold)
			{
				Soomla.Store.StoreInventory.TakeItem("KS_Gold",skillbar.price);
				// Moves the bar to the next level and the price after it; ConfirmUpgrade then
				// rebuilds every bar from stats.
				skillbar.UpdateBar(skillbar.level+1,goldUpgradeCosts[skillbar.level+1]);
				ConfirmUpgrade(skillbar);
			}
			else
			{
				Soomla.Store.StoreInventory.TakeItem("KS_Coolant",skillbar.price);
				valueCoolant.text = Soomla.Store.StoreInventory.GetItemBalance("KS_Coolant").ToString() + "C";
				skillbar.UpdateBar(skillbar.level+1,coolantUpgradeCosts[skillbar.level+1]);
				ConfirmUpgrade(skillbar);
			}
		}

		// Runs on both outcomes so the next confirmation waits for a fresh click.
		modal.resetBooleans();

	}
	private void SwitchCharacter(Characters character)
	{
		SaveDataManager.saveData.session.selectedCharacter = character;
		Invoke("UpdateMenuFields",0.1f);
	}
	private void ConfirmUpgrade(SkillBar skillbar)
	{
		// The skill type picks which rank on stats is raised. The achievement check and refresh
		// run before the save, so the saved data holds the new rank.
		switch(skillbar.type)
		{
			case SkillBar.SkillType.ATK: 
				stats.attackRank += 1;
				break;
			case SkillBar.SkillType.DEF: 
				stats.defenseRank += 1;
				break;
			case SkillBar.SkillType.OVC: 
				stats.overclockRank += 1;
				break;
			case SkillBar.SkillType.AOE: 
				stats.AOERank += 1;
				break;
		}
		achievementChecker.CheckCharacterACH(selectedCharacter);

		UpdateMenuFields();
		
		SaveDataManager.SaveData();
	}
	
	private void UpdateMenuFields()
	{
		selectedCharacter = SaveDataManager.saveData.session.selectedCharacter;
		Debug.Log("seleceted character =   " + selectedCharacter.ToString());
		
		stats = SaveDataManager.saveData.characters.Find(delegate(CharacterStats character ) { return character.name == selectedCharacter; });

		int currentCharIndex = SaveDataManager.saveData.characters.FindIndex(delegate (CharacterStats characterStat) { return characterStat.name == selectedCharacter; });
		
		characterModels[currentCharIndex].SetActive(true);

		// Each of the three known label sprites gets its own widget width; any other sprite falls
		// back to 407.
		labelPlayer.spriteName = stats.labelSpriteName;
		if(stats.labelSpriteName == "char_Dozer")
		{
			labelPlayer.GetComponent<UIWidget>().width = 218;
		}
		else if(stats.labelSpriteName == "char_Bolts")
		{
			labelPlayer.GetComponent<UIWidget>().width = 231;
		}
		else if(stats.labelSpriteName == "char_TripleA")
		{
			labelPlayer.GetComponent<UIWidget>().width = 293;
		}
		else
		{
			labelPlayer.GetComponent<UIWidget>().width = 407;
		}
		print(stats.labelSpriteName);
		labelDescription.text = stats.description;
		valueCoolant.text = Soomla.Store.StoreInventory.GetItemBalance("KS_Coolant").ToString() + "C";
		// ATK and DEF take the value table entries at the current rank, SPD the raw speed. Each
		// goes through Map.map with the given source range and target 2..10, then is rounded. AOE
		// shows rank + 1, so rank 0 reads 1.
		valueATK.text = Math.Round(Map.map(stats.attackValues[stats.attackRank],-0.5f,0.5f,2,10),0).ToString();
		valueDEF.text = Math.Round(Map.map(stats.healthValues[stats.defenseRank],-2,2,2,10),0).ToString();
		valueSPD.text = Math.Round(Map.map(stats.speed,5,8,2,10),0).ToString();
		valueAOE.text =  (stats.AOERank + 1).ToString();
		
		// Overclock is priced from coolantUpgradeCosts and the other three bars from
		// goldUpgradeCosts, each at the current rank.
		attackBar.UpdateBar(stats.attackRank,goldUpgradeCosts[stats.attackRank]);
		defenseBar.UpdateBar(stats.defenseRank,goldUpgradeCosts[stats.defenseRank]);
		overclockBar.UpdateBar(stats.overclockRank,coolantUpgradeCosts[stats.overclockRank]);
		aoeBar.UpdateBar(stats.AOERank,goldUpgradeCosts[stats.AOERank]);
	}
}
