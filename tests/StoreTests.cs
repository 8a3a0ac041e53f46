/*
 * Checks SoomlaEventHandler's set-up and its handlers for balance changes, purchases and restores,
 * and checks DialogsManager opening dialogs by name. Store adds the handler to the scene,
 * optionally after its money label, and runs a frame. That frame's start-up wires the StoreEvents
 * handlers, which the tests then invoke directly.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests : HostTest {
	static void Store(bool withLabel) {
		// The label must exist before the handler is created; without it, the handler skips set-up
		// and wires no events.
		if (withLabel) SoomlaEventHandler.storeMoneyLbl = new GameObject("MoneyLabel").AddComponent<UILabel>();
		new GameObject("Store").AddComponent<SoomlaEventHandler>();
		Application.PlayFrame(0.1f);
	}

	[Fact]
	public void StartInitializesTheStoreAndShowsTheMoney() {
		SaveLoadParams.plMoney = 1500;
		Assert.Contains("Soomla store initialized with 2 currency packs", Output(() => Store(true)));
		Assert.Equal("1500", SoomlaEventHandler.storeMoneyLbl.text);
		Assert.NotNull(StoreEvents.OnCurrencyBalanceChanged);
		Assert.NotNull(StoreEvents.OnRestoreTransactionsFinished);
	}

	[Fact]
	public void WithoutALabelTheStoreSetUpIsSkipped() {
		Assert.DoesNotContain("Soomla store initialized", Output(() => Store(false)));
		Assert.Null(StoreEvents.OnItemPurchased);
	}

	[Fact]
	public void CoinsAddTheAmountAddedAndAreSaved() {
		SaveLoadParams.plMoney = 100;
		SaveLoadParams.realMoney = 10;
		PlayerScript player = new GameObject("Player").AddComponent<PlayerScript>();
		Store(true);
		// New balance 5000 with 1000 added: both money values grow by the 1000 added, so plMoney
		// goes from 100 to 1100 and realMoney from 10 to 1010. Both are saved and passed to the
		// player and the label, and startLevelMoney becomes 1000.
		StoreEvents.OnCurrencyBalanceChanged(new VirtualCurrency("Coins", MyIStore.COINS_ID), 5000, 1000);
		Assert.Equal(1100, SaveLoadParams.plMoney);
		Assert.Equal(1010, SaveLoadParams.realMoney);
		Assert.Equal(1100, PlayerPrefs.GetInt("plMoney"));
		Assert.Equal(1010, PlayerPrefs.GetInt("realMoney"));
		Assert.Equal(1100, player.playerMoney);
		Assert.Equal(1000, PlayerSkills.startLevelMoney);
		Assert.Equal("1100", SoomlaEventHandler.storeMoneyLbl.text);
	}

	[Fact]
	public void NoAdsRemovesAdsAndTheBannerAndMigOpensTheMig() {
		// Ads are initialized first so that there is a banner for the no_ads purchase to destroy.
		ADSInitialization.Initialize();
		MainMenuConroller menu = new GameObject("MainMenuConroller").AddComponent<MainMenuConroller>();
		Store(true);
		Assert.Contains("AdMob banner YOUR_ADMOB_BANNER_UNIT_ID destroyed", Output(() => StoreEvents.OnItemPurchased(new PurchasableVirtualItem("No ads", "no_ads"), "")));
		Assert.False(SaveLoadParams.AdsEnabled);
		StoreEvents.OnItemPurchased(new PurchasableVirtualItem("MiG", "mig"), "");
		Assert.Equal(1, PlayerPrefs.GetInt("migOpen"));
		Assert.True(menu.migBuyed);
	}

	[Fact]
	public void RestoreIsSilentFirstThenShowsItsDialogAndReappliesOwnedItems() {
		MyUIDialog success = Dialog("RESTORE_SUCESS"), failure = Dialog("RESTORE_FAILURE");
		ADSInitialization.Initialize();
		MainMenuConroller menu = new GameObject("MainMenuConroller").AddComponent<MainMenuConroller>();
		Store(true);
		StoreInventory.GiveItem("no_ads", 1);
		StoreInventory.GiveItem("mig", 1);
		// The first successful restore re-applies owned items without opening its dialog. Later
		// results open the matching dialog, and a failure opens only its own.
		StoreEvents.OnRestoreTransactionsFinished(true);
		Assert.False(success.gameObject.activeSelf);
		Assert.False(SaveLoadParams.AdsEnabled);
		Assert.True(menu.migBuyed);
		StoreEvents.OnRestoreTransactionsFinished(false);
		Assert.True(failure.gameObject.activeSelf);
		Assert.False(success.gameObject.activeSelf);
		StoreEvents.OnRestoreTransactionsFinished(true);
		Assert.True(success.gameObject.activeSelf);
	}

	[Fact]
	public void DialogsByNameFirstRegistrationWinsUnknownIgnored() {
		// Two dialogs share the name SHOP; only the first one created is shown, and the unknown
		// name is ignored without error.
		MyUIDialog first = Dialog("SHOP"), second = Dialog("SHOP");
		DialogsManager.instance.ShowDialog("NO_SUCH_DIALOG");
		DialogsManager.instance.ShowDialog("SHOP");
		Assert.True(first.gameObject.activeSelf);
		Assert.False(second.gameObject.activeSelf);
		DialogsManager.instance.CloseDialog("SHOP");
		Assert.False(first.gameObject.activeSelf);
	}

	[Fact]
	public void EscapeClosesOnlyADialogOpenedWithCloseOnEscape() {
		MyUIDialog closable = Dialog("SETTINGS"), kept = Dialog("TUTORIAL");
		DialogsManager.instance.ShowDialog("SETTINGS", true);
		DialogsManager.instance.ShowDialog("TUTORIAL", false);
		// Escape closes SETTINGS, which was opened with close-on-escape true, and leaves TUTORIAL
		// open; a frame runs on each side of the key press.
		Application.PlayFrame(0.1f);
		Input.PressKey(KeyCode.Escape);
		Application.PlayFrame(0.1f);
		Assert.False(closable.gameObject.activeSelf);
		Assert.True(kept.gameObject.activeSelf);
	}
}
