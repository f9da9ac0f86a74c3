/*
 * Numbers the discount kinds, numeric edit modes, component price rules, product selling types and
 * wizard kinds used by special-offer editing. Zero is the plain or default case in each enum.
 */
using System;

namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	public enum DiscountType
	{
		Percent = 0,
		FlatValue = 1
	}

	public enum NumericEditType
	{
		Percent = 0,
		Decimal = 1
	}

	public enum ProductComponentPriceRuleEnum
	{
		NormalComponent = 0,
		ByThisProductToGetDiscount = 1,
		DiscountPercenage = 2,
		DiscountFlat = 3,
		DiscountFixedPrice = 4,
		ByThisProductToGetFree = 5,
		FreeProduct = 6
	}

	public enum ProductSellingTypeEnum
	{
		NormalProduct = 0,
		FeaturedProduct = 1,
		BuyXGetYFree = 2,
		BuyXForThePriceOfY = 3,
		BuyXAndGetDiscount = 4
	}

	public enum WizardType
	{
		BuyDiscounted = 0,
		Buy1AndGet1Free = 1,
		Buy2AndGet1Discount = 2
	}
}
