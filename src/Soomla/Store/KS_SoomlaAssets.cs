using UnityEngine;
using Soomla.Store;

namespace Soomla.Store {
public class KS_SoomlaAssets : IStoreAssets {

	public const string KS_Gold_ITEM_ID = "KS_Gold";
	public const string KS_Coolant_ITEM_ID = "KS_Coolant";
	public static VirtualCurrency KS_Gold = new VirtualCurrency(
		//name
		"KS Gold",
		//description
		"Ye Gold is used fur accrue weapons and upgrades!",
		//Item_ID, items with the same ID are treated as the same item so make them unique!
		"KS_Gold");

	public static VirtualCurrency KS_Coolant = new VirtualCurrency(
		//name
		"KS Coolant",
		//description
		"Ye Coolant is used fur upgrading ye special ability known as Over Clock!",
		//Item_ID, items with the same ID are treated as the same item so make them unique!
		"KS_Coolant");

	public const string SmallSack_Product_ID = "ks_smallsack";
	public static VirtualCurrencyPack SmallSack = new VirtualCurrencyPack(
		//name
		"Small Sack Of Gold",
		//description
		"Coin purse filled with a couple coins of gold",
		//Item_ID, items with the same ID are treated as the same item so make them unique!
		"smallSack_Item_ID",
		//number of currencies the buyer gets
		150000,
		//Currency_ID
		"KS_Gold",
		//PurchaseType (in this case it's a PurchaseWithMarket purchase type)
		new PurchaseWithMarket(
			KS_SoomlaAssets.SmallSack_Product_ID,
			0.99));

	public const string LargeSack_Product_ID = "ks_largesack";
	public static VirtualGood LargeSack = new SingleUseVG(
		// name of item
		"Large Sack",
		// description
		"A large chest filled with a whole bunch of gold and coolant",
		// Item_ID, items with the same ID are treated as the same item so make them unique!
		"largeSack_Item_ID",
		// purchaseType (in this case it's a PurchaseWithMarket purchase type)
		new PurchaseWithMarket(
			// linking item_IDs with android_IDs
			new MarketItem(
				// android_ID
				LargeSack_Product_ID,
				// consumable (just like in the google play store, a consumable can be purchased again and again)
				MarketItem.Consumable.CONSUMABLE,
				// price
				1.99)
			));

	public const string CharacterMax_Product_ID = "ks_charactermax";
	public static VirtualGood CharacterMax = new SingleUseVG(
		// name of item
		"Max Out Current Character",
		// description
		"Max Out All The Stats On The Character You Currently Have Selected",
		// Item_ID, items with the same ID are treated as the same item so make them unique!
		"characterMax_Item_ID",
		// purchaseType (in this case it's a PurchaseWithMarket purchase type)
		new PurchaseWithMarket(
			// linking item_IDs with android_IDs
			new MarketItem(
				// android_ID
				CharacterMax_Product_ID,
				// consumable (just like in the google play store, a consumable can be purchased again and again)
				MarketItem.Consumable.CONSUMABLE,
				// price
				2.99)
			));
	
	public const string AllCharacterMax_Product_ID = "ks_allcharactermax";
	public static VirtualGood AllCharacterMax = new SingleUseVG(
		// name of item
		"Max Out All Characters",
		// description
		"Max Out All The Stats On Every Character In The Game!!",
		// Item_ID, items with the same ID are treated as the same item so make them unique!
		"allCharacterMax_Item_ID",
		// purchaseType (in this case it's a PurchaseWithMarket purchase type)
		new PurchaseWithMarket(
			// linking item_IDs with android_IDs
			new MarketItem(
				// android_ID
				AllCharacterMax_Product_ID,
				// consumable (just like in the google play store, a consumable can be purchased again and again)
				MarketItem.Consumable.CONSUMABLE,
				// price
				6.99)
			));
	
	public int GetVersion() {
		return 0;
	}
	
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{KS_Gold,KS_Coolant};
	}
	
	public VirtualGood[] GetGoods() {
		return new VirtualGood[] {LargeSack, CharacterMax, AllCharacterMax};
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[] {SmallSack};
	}
	
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{ };
	}
}
}
