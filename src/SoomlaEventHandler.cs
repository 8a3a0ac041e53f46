/*
 * Sets up the Soomla store once and turns store events into game state. The first instance to
 * start becomes the persistent singleton: it shows the current money, initializes the store from
 * MyIStore and subscribes its handlers, while later copies destroy themselves. Currency changes
 * add to the saved money totals and refresh the label. Purchases or restored ownership of no_ads
 * and mig remove ads or unlock the mig. Any exception in Start is logged and stops setup at the
 * point where it occurred.
 */
using UnityEngine;
using Soomla.Store;
using System.Collections.Generic;
using Soomla;

public class SoomlaEventHandler : MonoBehaviour {
	public static UILabel storeMoneyLbl;
	bool skipFirstRestoreMessage;
	
	public static SoomlaEventHandler instance {get; private set;}

	void Start () {
		try{
			if(instance == null){
				transform.parent = null;
				instance = this;
				// storeMoneyLbl is static and must be set before Start; if it is null this line
				// throws, and the catch skips the rest of setup.
				storeMoneyLbl.text = SaveLoadParams.plMoney.ToString();
			}
			else{
				// Destroy takes effect at the end of the frame, so the return keeps the duplicate
				// from subscribing a second set of handlers.
				GameObject.Destroy(gameObject);
				return;
			}
			MyIStore assets = new MyIStore ();
			
			foreach(VirtualCurrencyPack pack in assets.GetCurrencyPacks())
				CustomConsole.Log(pack.CurrencyItemId+"  "+ pack.ID);
			
			SoomlaStore.Initialize(assets);
		
			StoreInventory.RefreshLocalInventory();
			
			
			DontDestroyOnLoad(gameObject);
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnMarketRefund += onMarketRefund;
			StoreEvents.OnItemPurchased += onItemPurchased;
			StoreEvents.OnGoodEquipped += onGoodEquipped;
			StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
			StoreEvents.OnGoodUpgrade += onGoodUpgrade;
			StoreEvents.OnBillingSupported += onBillingSupported;
			StoreEvents.OnBillingNotSupported += onBillingNotSupported;
			StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
			StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
			StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
			StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
			StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
			StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
			// This is set before subscribing so that the first restore result raises no dialog;
			// later results do.
			skipFirstRestoreMessage = true;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			StoreEvents.OnUnexpectedStoreError += onStoreError;
			StoreEvents.OnIabServiceStarted += onIabServiceStarted;
			StoreEvents.OnIabServiceStopped += onIabServiceStopped;
			CustomConsole.Log ("SUCESS");
		}
		catch(System.Exception e){
			CustomConsole.Log(e.Message);
		}
	}

	void SetStoreLblText(){
		if(storeMoneyLbl!=null){
			CustomConsole.Log("PLAYER MONEY"+SaveLoadParams.plMoney.ToString());
			storeMoneyLbl.text = SaveLoadParams.plMoney.ToString();
		}else{
			CustomConsole.Log ("Store label is null");
		}
		
	}

	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		CustomConsole.Log("Puchase"+pvi.Name+" "+pvi.ID);
	}
	
	public void onMarketRefund(PurchasableVirtualItem pvi) {}

	/// <summary>
	/// Stores the unlock in PlayerPrefs and, when the main menu object is in the scene, has it
	/// refresh its state.
	/// </summary>
	void BuyMig(){
		PlayerPrefs.SetInt("migOpen", 1);
		GameObject mainMenu = GameObject.Find("MainMenuConroller");
		if(mainMenu){
			mainMenu.GetComponent<MainMenuConroller>().CheckMigBuyed();
		}
		CustomConsole.Log("MIG BOUGHT");
	}
	/// <summary>
	/// Saves the no-ads state and tears down the AdMob banner.
	/// </summary>
	void RemovedAds(){
		SaveLoadParams.RemoveAds();
		MyAdMob.RemoveBanner();
		CustomConsole.Log("ADS REMOVED");
	}

	void onStoreError(int i){
		CustomConsole.Log("StoreError "+i);

	}
	
	public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
		CustomConsole.Log("PURCHASED "+pvi.ItemId);
		// Only no_ads and mig have effects; any other item id is just logged.
		switch(pvi.ItemId){
			case "no_ads":
				RemovedAds();
				break;
			case "mig":
				BuyMig();
				break;
			
		}
	}
	
	public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {}
	
	public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded) {
		CustomConsole.Log(virtualCurrency.Name+" "+balance+" +"+amountAdded);
		// amountAdded is added rather than the balance being copied, so e.g. a new balance of 500
		// after +100 adds 100 to both plMoney and realMoney.
		SaveLoadParams.plMoney += amountAdded;

		SaveLoadParams.realMoney += amountAdded;

		if(PlayerScript.instance !=null){
			PlayerScript.instance.playerMoney = SaveLoadParams.plMoney;
		}

		SaveLoadParams.SaveMoney();	
		PlayerSkills.AddStartLevelMoney(amountAdded);
		SetStoreLblText();

	}
	
	public void onGoodEquipped(EquippableVG good) {}
	
	public void onGoodUnequipped(EquippableVG good) {}
	
	public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade) {}
	
	public void onBillingSupported() {}
	
	public void onBillingNotSupported() {}
	
	public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		CustomConsole.Log("Purchase start "+pvi.Name+" "+pvi.ID);
	}
	
	public void onItemPurchaseStarted(PurchasableVirtualItem pvi) {}
	
	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
		CustomConsole.Log("Purchase canceled "+pvi.Name+" "+pvi.ID);
	}
	
	public void onRestoreTransactionsStarted() {
		CustomConsole.Log("Restore transaction started");
	}
	
	public void onRestoreTransactionsFinished(bool success) {
		CustomConsole.Log("Restore transaction finished "+success);

		// The skip flag is used up by the first call whatever its result, while the inventory is
		// checked on every call.
		if (skipFirstRestoreMessage) {
			skipFirstRestoreMessage = false;
		} else if (success) {
			DialogsManager.instance.ShowDialog("RESTORE_SUCESS", true);
		} else {
			DialogsManager.instance.ShowDialog("RESTORE_FAILURE", true);
		}

		CheckInventory ();
	}

	public void CheckInventory(){
		// A balance above zero counts as owned, so each restore reapplies the no_ads and mig
		// effects.
		if(StoreInventory.GetItemBalance("no_ads")>0){
			RemovedAds();
		}
		if(StoreInventory.GetItemBalance("mig")>0){
			BuyMig();
		}
		CustomConsole.Log(StoreInventory.GetItemBalance("coins").ToString());
	}



	public void onSoomlaStoreInitialized() {}
	
	public void onIabServiceStarted() {}
	
	public void onIabServiceStopped() {}

}
