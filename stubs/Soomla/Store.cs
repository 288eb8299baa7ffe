// Stand-in for the Soomla store SDK (Soomla.Store) and the market behind it. The market answers
// unpaid: a purchase is started and then refused through OnUnexpectedErrorInStore. Only a test may
// set testMarketPays; then a purchase raises OnMarketPurchase and then OnItemPurchased, and a
// lifetime good is remembered for RestoreTransactions.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualGood[] GetGoods();
		VirtualCategory[] GetCategories();
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public class MarketItem
	{
		public enum Consumable { NONCONSUMABLE, CONSUMABLE, SUBSCRIPTION }
		public double Price;
		/// <summary>
		/// Only the price is kept. The product id and consumable kind that the real MarketItem
		/// records are dropped.
		/// </summary>
		public MarketItem(string productId, Consumable consumable, double price) { Price = price; }
	}

	public class PurchaseWithMarket
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(MarketItem marketItem) { MarketItem = marketItem; }
	}

	public class PurchasableVirtualItem
	{
		public string ItemId;
		public PurchaseWithMarket PurchaseType;
		public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			ItemId = itemId; PurchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public static class StoreEvents
	{
		public static event Action<PurchasableVirtualItem> OnMarketPurchaseStarted, OnItemPurchaseStarted;
		public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static event Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static event Action<string> OnUnexpectedErrorInStore;

		internal static void Started(PurchasableVirtualItem item) => OnMarketPurchaseStarted?.Invoke(item);
		internal static void Error(string message) => OnUnexpectedErrorInStore?.Invoke(message);
		internal static void Purchased(PurchasableVirtualItem item)
		{
			OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
			OnItemPurchased?.Invoke(item, "");
		}
		internal static void Clear() { OnMarketPurchaseStarted = OnItemPurchaseStarted = null; OnMarketPurchase = null; OnItemPurchased = null; OnUnexpectedErrorInStore = null; }
	}

	public static class SoomlaStore
	{
		/// <summary>Test-only switch: the market takes payment. Nothing in the game or the start sets it.</summary>
		public static bool testMarketPays;
		internal static VirtualGood[] goods = new VirtualGood[0];
		internal static readonly List<VirtualGood> owned = new List<VirtualGood>();

		public static bool Initialize(IStoreAssets storeAssets)
		{
			goods = storeAssets.GetGoods();
			Debug.Log("Soomla: store initialized with " + goods.Length + " goods");
			return true;
		}

		/// <summary>
		/// Replays OnMarketPurchase and OnItemPurchased for lifetime goods bought in this run. The
		/// real call asks the platform market for past purchases.
		/// </summary>
		public static void RestoreTransactions()
		{
			Debug.Log("Soomla: restoring " + owned.Count + " owned goods");
			foreach (VirtualGood good in owned.ToArray()) StoreEvents.Purchased(good);
		}

		internal static void Reset() { testMarketPays = false; goods = new VirtualGood[0]; owned.Clear(); StoreEvents.Clear(); }
	}

	public static class StoreInventory
	{
		public static void BuyItem(string itemId)
		{
			VirtualGood good = Array.Find(SoomlaStore.goods, g => g.ItemId == itemId);
			if (good == null) { StoreEvents.Error("no good with id " + itemId); return; }
			StoreEvents.Started(good);
			// Without testMarketPays every purchase ends in OnUnexpectedErrorInStore, whereas the
			// real store passes the purchase to the platform's billing.
			if (!SoomlaStore.testMarketPays)
			{
				Debug.Log("Soomla: market refused " + itemId + " (unpaid)");
				StoreEvents.Error("purchase of " + itemId + " not paid");
				return;
			}
			Debug.Log("Soomla: market paid for " + itemId + " at " + good.PurchaseType.MarketItem.Price);
			if (good is LifetimeVG && !SoomlaStore.owned.Contains(good)) SoomlaStore.owned.Add(good);
			StoreEvents.Purchased(good);
		}
	}
}
