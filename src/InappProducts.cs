/*
 * Soomla store catalog with a single lifetime "No Ads" good bought through the market; currencies,
 * packs and categories are empty.
 */
using UnityEngine;
using Soomla.Store;
public class InappProducts : IStoreAssets {
	public int GetVersion(){
		return 0;
	}
	public VirtualCurrency[] GetCurrencies(){
		return new VirtualCurrency[]{};
	}
	
	public VirtualGood[] GetGoods(){
		return new VirtualGood[]{NO_ADS_LTVG};
	}
	public VirtualCurrencyPack[] GetCurrencyPacks(){
		return new VirtualCurrencyPack[]{};
	}
	public VirtualCategory[] GetCategories(){
		return new VirtualCategory[]{};
	}

	private enum CurrencyPacks{
		FiftyPack=1,
		oneTenPack=2
	}

	public const string NO_ADS_LIFETIME_PRODUCT_ID="removeads";

	/// <summary>
	/// The item id "removeads" is what InappManager and ShowAdmob query with GetItemBalance, so it
	/// must match those strings.
	/// </summary>
	public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
		"No Ads", "No More Ads!", "removeads",
		new PurchaseWithMarket(NO_ADS_LIFETIME_PRODUCT_ID,0.15));
}
