/*
 * Gives fixed numeric keys to the named entity collections, and to the single database object
 * Settings.
 */
namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Values run from 0 to 26 with no gaps. Keep existing numbers when adding members, because
	/// each member has its value set explicitly.
	/// </summary>
	public enum HashedCollections
	{
		Categories = 0,
		Brands = 1,
		Countries = 2,
		PaymentMethods = 3,
		SecureServiceProviders = 4,
		Taxes = 5,
		RestOfTheWorldCountries = 6,
		Regions = 7,
		ShippingTypes = 8,
		Shippings = 9,
		ProductLists = 10,
		ProductSellingTypes = 11,
		ProductComponentPriceRules = 12,
		ProductListProducts = 13,
		ProductComponents = 14,
		Currencies = 15,
		Orders = 16,
		OrderProductCollection = 17,
		ShippingTaxCalculationTypes = 18,
		CategoryLayout = 19,
		CatalogueLayout = 20,
		NProductListProducts = 21,
		LowLevelProducts = 22,
		PurchasedStatisticsCollection = 23,
		ProductReports = 24,
		OrderReports = 25,
		OrderTotalTypes = 26
	}

	public enum HashedDbObjects
	{
		Settings = 0
	}
}
