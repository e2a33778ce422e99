/*
 * Keeps the store's gold and coolant labels current and redeems purchased goods. The first window
 * survives scene loads and initialises the Soomla store once. Later windows only hand their
 * scene's labels to the static fields and refresh them. UpdateGold and UpdateGoods are static so
 * the KS_SoomlaEvents handler can call them on purchases and balance changes, and ButtonClicked
 * maps shop buttons to item IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

namespace Soomla.Store {
/// <summary>
/// Event handler is used for this example.  An event handler has all of the pertinent OnMarketPurchase
/// events listed that can be called from the store
/// </summary>

public class KS_SoomlaWindow : MonoBehaviour
{
	//any items the player is presented to purchase
	public static List<VirtualCurrencyPack> VirtualCurrencyItems;
	public static List<VirtualCurrency> coin;
	/// <summary>
	/// Holds the first window; Awake compares against it to tell a first load from a later one.
	/// </summary>
	static KS_SoomlaWindow instance = null;

	void Awake()
	{
		if (instance == null) {
			
			instance = this;
			DontDestroyOnLoad(gameObject);
		} else {
			// The window kept from the first load stays; this scene's labels take over the display.
			UseThisScenesLabels();
			UpdateGold();
			Destroy(this);
		}
	}

	/// <summary>
	/// These static fields hold the current scene's labels; the static update methods write through
	/// them and skip any that are null.
	/// </summary>
	public static UILabel staticCharGold;
	public static UILabel staticCharCoolant;
	public static UILabel staticWeaponGold;
	public UILabel charGold;
	public UILabel charCoolant;
	public UILabel weaponGold;

	void UseThisScenesLabels() {
		staticCharGold = charGold;
		staticCharCoolant = charCoolant;
		staticWeaponGold = weaponGold;
	}

	//event handler is set
	public static KS_SoomlaEvents handler;

	
	void Start() {
		print ("restarted");
		UseThisScenesLabels();
		// Store setup and event subscriptions happen only while Globals.soomlaConnected is false;
		// afterwards a refresh is enough.
		if (!Globals.soomlaConnected) {
			StoreEvents.OnSoomlaStoreInitialized += OnSoomlaInitialized;
			// The handler is kept in a static field, and it subscribes to store events before
			// Initialize is called.
			handler = new KS_SoomlaEvents();
			SoomlaStore.Initialize(new KS_SoomlaAssets());
		} else {
			UpdateGold();
			UpdateGoods();
		}
	}

	public void OnSoomlaInitialized() {
		Globals.soomlaConnected = true;
		UpdateGold ();
		UpdateGoods ();
		// The 10000 starting gold is granted only on first play; the flag is cleared and saved at
		// once so a restart does not grant it again.
		if (SaveDataManager.saveData.settings.firstPlay) {
			StoreInventory.GiveItem (KS_SoomlaAssets.KS_Gold_ITEM_ID, 10000);
			SaveDataManager.saveData.settings.firstPlay = false;
			SaveDataManager.SaveData ();
		}
	}

	public static void UpdateGold() {
		print("UPDATEGOLD");
		if (staticCharGold != null) {
		// D7 pads to seven digits, so a balance of 12345 shows as 0012345G; coolant is shown
		// unpadded with a C suffix.
		staticCharGold.text = StoreInventory.GetItemBalance(KS_SoomlaAssets.KS_Gold_ITEM_ID).ToString("D7")+ "G";
		}
		if (staticWeaponGold != null) {
			staticWeaponGold.text = StoreInventory.GetItemBalance(KS_SoomlaAssets.KS_Gold_ITEM_ID).ToString("D7") + "G";
		}
		if (staticCharCoolant != null) {
			staticCharCoolant.text = StoreInventory.GetItemBalance(KS_SoomlaAssets.KS_Coolant_ITEM_ID).ToString() + "C";
		}
	}
	
	// UPDATE GOODS
	public static void UpdateGoods() {
		// Each good is redeemed one unit per call: the unit is taken and its effect applied, so
		// the player never keeps the good itself.
		int largeSacks = StoreInventory.GetItemBalance("largeSack_Item_ID");
		int maxCharacter = StoreInventory.GetItemBalance("characterMax_Item_ID");
		int maxAllCharacters = StoreInventory.GetItemBalance("allCharacterMax_Item_ID");
		if (largeSacks > 0) {
			StoreInventory.TakeItem("largeSack_Item_ID", 1);
			StoreInventory.GiveItem(KS_SoomlaAssets.KS_Gold_ITEM_ID, 250000);
			StoreInventory.GiveItem (KS_SoomlaAssets.KS_Coolant_ITEM_ID, 10);
		}
		if (maxCharacter > 0) {
			StoreInventory.TakeItem ("characterMax_Item_ID", 1);
			// Needs a saved character whose name equals session.selectedCharacter; its four ranks
			// are set to 5 and the save is written.
			SaveDataManager.saveData.characters.Find(charData => charData.name == SaveDataManager.saveData.session.selectedCharacter).AOERank = 5;
			SaveDataManager.saveData.characters.Find(charData => charData.name == SaveDataManager.saveData.session.selectedCharacter).attackRank = 5;
			SaveDataManager.saveData.characters.Find(charData => charData.name == SaveDataManager.saveData.session.selectedCharacter).defenseRank = 5;
			SaveDataManager.saveData.characters.Find(charData => charData.name == SaveDataManager.saveData.session.selectedCharacter).overclockRank = 5;
			SaveDataManager.SaveData ();
		}
		if (maxAllCharacters > 0) {
			StoreInventory.TakeItem ("allCharacterMax_Item_ID", 1);
			// Every saved character gets the same four ranks set to 5, followed by a single save.
			for (int i = 0; i < SaveDataManager.saveData.characters.Count; i++) {
				SaveDataManager.saveData.characters[i].AOERank = 5;
				SaveDataManager.saveData.characters[i].attackRank = 5;
				SaveDataManager.saveData.characters[i].defenseRank = 5;
				SaveDataManager.saveData.characters[i].overclockRank = 5;
			}
			SaveDataManager.SaveData ();
		}
	}
	
	public static void ButtonClicked (int buttonNumber) {
		// Buttons 0 to 3 map to the Item_IDs defined in KS_SoomlaAssets; any other number does
		// nothing.
		if (buttonNumber == 0) {
			StoreInventory.BuyItem("smallSack_Item_ID");
		} else if (buttonNumber == 1) {
			StoreInventory.BuyItem("largeSack_Item_ID");
		} else if (buttonNumber == 2) {
			StoreInventory.BuyItem("characterMax_Item_ID");
		} else if (buttonNumber == 3) {
			StoreInventory.BuyItem("allCharacterMax_Item_ID");
		}
	}

}
}
