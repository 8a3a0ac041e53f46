// Stand-in for the Soomla store SDK (Soomla.Store), a billing service that can't be reached here. It
// answers unpaid: an item's balance is 0 unless a test's own call gave it. Store events are public
// delegates that the store, here a test's own call, invokes.
using System;
using System.Collections.Generic;

namespace Soomla {
	public abstract class SoomlaEntity {
		public string Name;
		public string ID;

		protected SoomlaEntity(string name, string id) { Name = name; ID = id; }
	}
}

namespace Soomla.Store {
	public class PurchasableVirtualItem : SoomlaEntity {
		public PurchasableVirtualItem(string name, string itemId) : base(name, itemId) { }
		public string ItemId { get { return ID; } }
	}

	public class VirtualCurrency : SoomlaEntity {
		public VirtualCurrency(string name, string itemId) : base(name, itemId) { }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem {
		public int CurrencyAmount;
		public string CurrencyItemId;

		public VirtualCurrencyPack(string name, string itemId, int currencyAmount, string currencyItemId) : base(name, itemId) {
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public class VirtualGood : PurchasableVirtualItem {
		public VirtualGood(string name, string itemId) : base(name, itemId) { }
	}

	public class EquippableVG : VirtualGood {
		public EquippableVG(string name, string itemId) : base(name, itemId) { }
	}

	public class UpgradeVG : VirtualGood {
		public UpgradeVG(string name, string itemId) : base(name, itemId) { }
	}

	public interface IStoreAssets {
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public static class SoomlaStore {
		static IStoreAssets storeAssets;

		/// <summary>
		/// The stub only keeps the assets and prints their pack count, raising no store event,
		/// whereas Soomla's Initialize starts the store and raises OnSoomlaStoreInitialized.
		/// </summary>
		public static void Initialize(IStoreAssets assets) {
			storeAssets = assets;
			Console.WriteLine("Soomla store initialized with " + assets.GetCurrencyPacks().Length + " currency packs");
		}
	}

	public static class StoreInventory {
		static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		public static void RefreshLocalInventory() { }
		public static int GetItemBalance(string itemId) { int balance; return balances.TryGetValue(itemId, out balance) ? balance : 0; }
		public static void GiveItem(string itemId, int amount) { balances[itemId] = GetItemBalance(itemId) + amount; }
	}

	/// <summary>
	/// Each event here stays null until a handler is assigned, so invoking one with no handler
	/// attached throws; Soomla's own events start as empty delegates.
	/// </summary>
	public static class StoreEvents {
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketRefund;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<EquippableVG> OnGoodEquipped;
		public static Action<EquippableVG> OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action OnBillingSupported;
		public static Action OnBillingNotSupported;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
		public static Action OnSoomlaStoreInitialized;
		public static Action<int> OnUnexpectedStoreError;
		public static Action OnIabServiceStarted;
		public static Action OnIabServiceStopped;
	}
}
