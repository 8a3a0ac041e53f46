using Soomla.Store;

/// <summary>
/// The game's store assets: packs of the currency "coins".
/// </summary>
public class MyIStore : IStoreAssets {

	public const string COINS_ID = "coins";

	public VirtualCurrencyPack[] GetCurrencyPacks(){
		return new VirtualCurrencyPack[] {
			new VirtualCurrencyPack("1000 coins", "coins_1000", 1000, COINS_ID),
			new VirtualCurrencyPack("5000 coins", "coins_5000", 5000, COINS_ID)
		};
	}
}
