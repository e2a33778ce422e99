// Stand-in for the Soomla Store plugin: virtual items and their balances (kept in a file beside
// the PlayerPrefs, so they survive a restart), the store's events, buying with virtual currency,
// and market (real-money) purchases, which go to the billing stand-in in Billing.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;
		protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public abstract class PurchaseType { }

	public class MarketItem
	{
		public enum Consumable { NONCONSUMABLE, CONSUMABLE, SUBSCRIPTION }
		public string ProductId;
		public Consumable consumable;
		public double Price;
		public MarketItem(string productId, Consumable consumable, double price) { ProductId = productId; this.consumable = consumable; Price = price; }
	}

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem(productId, MarketItem.Consumable.CONSUMABLE, price); }
		public PurchaseWithMarket(MarketItem marketItem) { MarketItem = marketItem; }
	}

	public class PurchaseWithVirtualItem : PurchaseType
	{
		public string TargetItemId;
		public int Amount;
		public PurchaseWithVirtualItem(string targetItemId, int amount) { TargetItemId = targetItemId; Amount = amount; }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCategory
	{
		public string Name;
		public List<string> GoodItemIds;
		public VirtualCategory(string name, List<string> goodItemIds) { Name = name; GoodItemIds = goodItemIds; }
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged = delegate { };
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged = delegate { };
		public static Action<string> OnUnexpectedStoreError = delegate { };
	}

	public static class SoomlaStore
	{
		internal static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();
		public static bool Initialized { get; private set; }

		/// <summary>
		/// Only currencies, goods and packs are read here. The asset version and the categories are
		/// not read, unlike Soomla, whose store info also keeps the categories.
		/// </summary>
		public static bool Initialize(IStoreAssets assets)
		{
			items.Clear();
			foreach (VirtualItem i in assets.GetCurrencies().Cast<VirtualItem>().Concat(assets.GetGoods()).Concat(assets.GetCurrencyPacks()))
				items[i.ItemId] = i;
			Initialized = true;
			Debug.Log("SOOMLA/UNITY Store initialized with " + items.Count + " items");
			StoreEvents.OnSoomlaStoreInitialized();
			return true;
		}
	}

	public class VirtualItemNotFoundException : Exception
	{
		public VirtualItemNotFoundException(string itemId) : base("Couldn't find the virtual item with id " + itemId) { }
	}

	public class InsufficientFundsException : Exception
	{
		public InsufficientFundsException(string itemId) : base("You tried to buy with itemId: " + itemId + " but you don't have enough funds to buy it.") { }
	}

	public static class StoreInventory
	{
		static Dictionary<string, int> balances;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "soomla-balances.txt"); } }

		// Forgets what is in memory, so the next read comes from the file, as after a restart.
		public static void Reload() { balances = null; }

		static Dictionary<string, int> Balances
		{
			get
			{
				if (balances == null)
				{
					balances = new Dictionary<string, int>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] parts = line.Split('\t');
							if (parts.Length == 2)
								balances[parts[0]] = int.Parse(parts[1]);
						}
				}
				return balances;
			}
		}

		static VirtualItem Item(string itemId)
		{
			VirtualItem item;
			if (!SoomlaStore.items.TryGetValue(itemId, out item))
				throw new VirtualItemNotFoundException(itemId);
			return item;
		}

		public static int GetItemBalance(string itemId)
		{
			Item(itemId);
			int b;
			return Balances.TryGetValue(itemId, out b) ? b : 0;
		}

		static void Change(string itemId, int amount)
		{
			VirtualItem item = Item(itemId);
			if (item is VirtualCurrencyPack)
			{
				VirtualCurrencyPack pack = (VirtualCurrencyPack)item;
				Change(pack.CurrencyItemId, pack.CurrencyAmount * amount);
				return;
			}
			int balance = Math.Max(0, GetItemBalance(itemId) + amount);
			Balances[itemId] = balance;
			// Soomla keeps balances in its own encrypted storage, but this stub rewrites a plain
			// tab-separated file holding every balance on each change.
			File.WriteAllLines(FilePath, Balances.Select(p => p.Key + "\t" + p.Value));
			if (item is VirtualCurrency)
				StoreEvents.OnCurrencyBalanceChanged((VirtualCurrency)item, balance, amount);
			else if (item is VirtualGood)
				StoreEvents.OnGoodBalanceChanged((VirtualGood)item, balance, amount);
		}

		public static void GiveItem(string itemId, int amount) { Change(itemId, amount); }
		public static void TakeItem(string itemId, int amount) { Change(itemId, -amount); }

		public static bool CanAfford(string itemId)
		{
			PurchasableVirtualItem item = Item(itemId) as PurchasableVirtualItem;
			PurchaseWithVirtualItem price = item == null ? null : item.PurchaseType as PurchaseWithVirtualItem;
			return price == null || GetItemBalance(price.TargetItemId) >= price.Amount;
		}

		// Virtual currency pays at once; a market purchase asks the billing service, which grants
		// the item only when it answers paid.
		public static void BuyItem(string itemId) { BuyItem(itemId, ""); }
		public static void BuyItem(string itemId, string payload)
		{
			PurchasableVirtualItem item = Item(itemId) as PurchasableVirtualItem;
			if (item == null)
				throw new VirtualItemNotFoundException(itemId);
			PurchaseWithVirtualItem withItem = item.PurchaseType as PurchaseWithVirtualItem;
			if (withItem != null)
			{
				if (!CanAfford(itemId))
					throw new InsufficientFundsException(itemId);
				TakeItem(withItem.TargetItemId, withItem.Amount);
				GiveItem(itemId, 1);
				StoreEvents.OnItemPurchased(item, payload);
				return;
			}
			MarketItem market = ((PurchaseWithMarket)item.PurchaseType).MarketItem;
			StoreEvents.OnMarketPurchaseStarted(item);
			// Soomla hands a market purchase to the platform's store and reports the outcome later
			// through its events. Here Billing answers before BuyItem returns, and an unpaid
			// answer raises the cancelled event in place of a user's cancel.
			if (!Billing.Purchase(market.ProductId, market.Price))
			{
				Debug.Log("SOOMLA/UNITY Market purchase of " + market.ProductId + " was not paid; nothing is granted");
				StoreEvents.OnMarketPurchaseCancelled(item);
				return;
			}
			GiveItem(itemId, 1);
			StoreEvents.OnMarketPurchase(item, payload, new Dictionary<string, string>());
			StoreEvents.OnItemPurchased(item, payload);
		}
	}

	public static class ExampleWindow
	{
		public static bool IsOpen { get; private set; }
		public static void OpenWindow() { IsOpen = true; Debug.Log("SOOMLA/UNITY Example store window opened"); }
	}
}
