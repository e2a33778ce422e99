/*
 * Armory screen for browsing, buying, upgrading and equipping weapons from the save data.
 * currentWeapon starts as the session's primary weapon, and Cycle moves it with the same
 * wrap-around rules as character selection. UpdateMenuFields then caches that weapon's WeaponStats
 * in stats and redraws the model, labels and level pips. Purchases charge gold, raise upgradeRank
 * and save, while equipping writes the session's primary or secondary slot. weaponModels must
 * follow the saved weapons list's order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KSWeapons : KSMenu {
	
	public Weapons currentWeapon;
	public GameObject[] weaponModels;
	public UILabel weaponName;
	public UILabel weaponDescription;
	public UILabel attackValue;
	public UILabel speedValue;
	public UILabel labelEquip;
	public UILabel labelPurchaseText;
	public UILabel labelPurchasePrice;
	public UISprite[] levelSprites;
	
	public GameObject weaponsLayer;
	
	public KSModal modal;
	public KSModalOption weaponSelect;
	public GP_Upgrades achievementChecker;
	
	private WeaponStats stats;
	
	public override void Load() {
		UpdateMenuFields();
	}
	
	public override void Unload() {
	}
	
	void Start()
	{
		currentWeapon = SaveDataManager.saveData.session.primaryWeapon;
	}
	
	void Update()
	{
		// Spins the weapons layer about the vertical axis at 10 degrees per second of game time.
		weaponsLayer.transform.rotation = Quaternion.Euler(0,Time.time*10,0);
	}
	
	public override void Cycle(SwipeDirection direction)
	{
		List<WeaponStats> weapons = SaveDataManager.saveData.weapons;
		
		int currentIndex = weapons.FindIndex(delegate(WeaponStats weaponStat) { return weaponStat.name == currentWeapon; });

		weaponModels[currentIndex].SetActive(false);
		Weapons newWeapon;

		if(currentIndex == weapons.Count - 1)
		{
			newWeapon = direction == SwipeDirection.Left ? weapons[currentIndex - 1].name : weapons[0].name;
		}
		else if(currentIndex == 0) 
		{
			newWeapon = direction == SwipeDirection.Left ? weapons[weapons.Count - 1].name : weapons[currentIndex + 1].name;
		}
		else
		{
			newWeapon = direction == SwipeDirection.Left ? weapons[currentIndex - 1].name : weapons[currentIndex + 1].name;
		}
		SwitchWeapon(newWeapon);
	}
	
	public void Upgrade()
	{
		// Rank 4 is the top, so a price is read only for ranks 0 to 3.
		if(stats.upgradeRank < 4)
		{
			if(stats.upgradePrices[stats.upgradeRank] <= Soomla.Store.StoreInventory.GetItemBalance("KS_Gold"))
				StartCoroutine(WaitForModal("Are you sure you want to purchase for " + stats.upgradePrices[stats.upgradeRank] + "G?", stats.upgradePrices[stats.upgradeRank]));
			else
			{
				labelPurchaseText.text = "Not";
				labelPurchasePrice.text = "Enough G";
				CancelInvoke();
				Invoke("UpdateMenuFields",3.0f);
			}
		}
	}
	
	public void Equip()
	{
		// The slot dialog opens only for unlocked weapons.
		if(stats.unlocked)
			StartCoroutine(WaitForWeaponSelect());
	}
	
	private IEnumerator WaitForModal(string prompt, int price)
	{
		yield return StartCoroutine(modal.waitForConfirmation(prompt));
		if(modal.confirmAction == true)
		{

			Soomla.Store.StoreInventory.TakeItem("KS_Gold",price);
			// The first purchase of a locked weapon unlocks it and also raises upgradeRank like
			// any upgrade.
			if(!stats.unlocked)
			{
				stats.unlocked = true;
			}
			stats.upgradeRank += 1;
			
			UpdateMenuFields();
			achievementChecker.CheckWeaponACH(currentWeapon);
			
			SaveDataManager.SaveData();
		}
		
		modal.resetBooleans();
	}
	
	private IEnumerator WaitForWeaponSelect()
	{
		yield return StartCoroutine(weaponSelect.waitForConfirmation("Which slot would you like to equip it in?"));

		if(weaponSelect.opt == KSModalOption.option.option1)
		{
			Debug.Log ("Option1");
			// Moving the secondary weapon into the primary slot sends the old primary to
			// secondary, so one weapon never fills both slots; option2 mirrors this. On cancel
			// nothing changes, but the data is still saved and redrawn.
			if(SaveDataManager.saveData.session.secondaryWeapon == currentWeapon)
			{
				Debug.Log("FlipFlopped");
				SaveDataManager.saveData.session.secondaryWeapon = SaveDataManager.saveData.session.primaryWeapon;
			}
			SaveDataManager.saveData.session.primaryWeapon = currentWeapon;
		}
		else if(weaponSelect.opt == KSModalOption.option.option2)
		{
			Debug.Log ("Option2");
			if(SaveDataManager.saveData.session.primaryWeapon == currentWeapon)
			{
				Debug.Log("FlipFlopped in CancelAction");
				SaveDataManager.saveData.session.primaryWeapon = SaveDataManager.saveData.session.secondaryWeapon;
			}
			SaveDataManager.saveData.session.secondaryWeapon = currentWeapon;
		}
		SaveDataManager.SaveData();
		UpdateMenuFields();
		weaponSelect.resetBooleans();
	}
	
	private void SwitchWeapon(Weapons weapon)
	{
		currentWeapon = weapon;
		Invoke("UpdateMenuFields",0.1f);
	}
	
	private void UpdateMenuFields()
	{
		stats = SaveDataManager.saveData.weapons.Find(delegate(WeaponStats weapon ) { return weapon.name == currentWeapon; });

		int currentIndex = SaveDataManager.saveData.weapons.FindIndex(delegate(WeaponStats weaponStat) { return weaponStat.name == currentWeapon; });
		
		weaponModels[currentIndex].SetActive(true);
		if(SaveDataManager.saveData.session.primaryWeapon == currentWeapon)
		{
			labelEquip.text = "Primary\nWeapon";
			labelEquip.color = new Color(141f/255,12f/255,12f/255);
		}
		else if(SaveDataManager.saveData.session.secondaryWeapon == currentWeapon)
		{
			labelEquip.text = "Secondary\nWeapon";
			labelEquip.color = new Color(30f/255,59f/255,129f/255);
		}
		else
		{
			labelEquip.text = "Equip\nWeapon";
			labelEquip.color = Color.black;
		}
		
		// Hide the Equip Text label if the weapon isn't unlocked
		if(stats.unlocked)
		{
			labelEquip.alpha = 1f;
			// A locked weapon also loses the equip collider and offers "Buy".
			labelEquip.gameObject.GetComponentInParent<Collider>().enabled = true;
			labelPurchaseText.text = "Upgrade";
		}
		else
		{
			labelEquip.alpha = 0.33f;
			labelEquip.gameObject.GetComponentInParent<Collider>().enabled = false;
			labelPurchaseText.text = "Buy";
			
		}
		
		//Style level Sprites
		for(int i=0;i<levelSprites.Length;i++)
		{
			// Pip i lights when upgradeRank is at least i + 2, so the first purchase lights none.
			// Rank 3 lights pips 0 and 1; rank 4 lights three.
			if((i+2) <= stats.upgradeRank)
			{
				levelSprites[i].spriteName = "Lvl" + (i+1).ToString() + "_Active";
			}
			else
			{
				levelSprites[i].spriteName = "Lvl" + (i+1).ToString() + "_Inactive";
			}
		}
		weaponName.text = stats.displayName;
		weaponDescription.text = stats.description;
		// MagicWand shows its attack value plus 2. These casts truncate rather than round.
		if(stats.name != Weapons.MagicWand)
		{
			attackValue.text = ((int)stats.attackValues[stats.upgradeRank]).ToString();
		}
		else
		{
			attackValue.text = ((int)(stats.attackValues[stats.upgradeRank] + 2)).ToString();
		}
		// Speed at the current rank goes through Map.map with source range 0..2 and target 1..15,
		// then is truncated.
		speedValue.text = ((int)Map.map(stats.speedValues[stats.upgradeRank],0f,2f,1f,15f)).ToString();
		// Written before the rank 4 check replaces it with "Fully Upgraded!". upgradePrices, like
		// attackValues and speedValues, still needs an entry at index 4.
		labelPurchasePrice.text = stats.upgradePrices[stats.upgradeRank].ToString() + "G";
		if(stats.upgradeRank == 4)
		{
			labelPurchaseText.text = "Fully";
			labelPurchaseText.alpha = 0.5f;
			labelPurchasePrice.text = "Upgraded!";
		}
		else
		{
			labelPurchaseText.alpha =1;
		}
	}
}
