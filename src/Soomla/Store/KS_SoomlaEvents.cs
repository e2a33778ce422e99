using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

namespace Soomla.Store {
/// <summary>
/// Events are dispatched for various events throughout the game.  This script will listen to different
/// objects regarding soomla events.
/// 
/// No other scripts need to have access to soomla stuff, that will be taken care of within this code.
/// </summary>
public class KS_SoomlaEvents {

	public KS_SoomlaEvents () {
		StoreEvents.OnMarketPurchase += onMarketPurchase;
		StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
		StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
	}
	
	public void onMarketPurchase (PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		KS_SoomlaWindow.UpdateGold();
	}

	public void onCurrencyBalanceChanged (VirtualCurrency virtualCurrency, int balance, int amountAdded) {
		KS_SoomlaWindow.UpdateGold();
	}

	public void onGoodBalanceChanged (VirtualGood good, int balance, int amountAdded) {
		KS_SoomlaWindow.UpdateGoods();
	}

}
}
