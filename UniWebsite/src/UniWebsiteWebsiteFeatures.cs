/*
 * Narrows the website features offered by the base class by vetoing a fixed set of content block
 * and webpage pattern names, mostly shop, cart, product and error patterns. Any name that is not
 * listed is decided by the base implementation. The site reports a shop objective with online
 * payments turned off.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.Framework.WebsiteService;
using ZalmeLin.WebsiteManagement;

namespace UniWebsite
{
	public class UniWebsiteWebsiteFeatures : AbstractWebsiteFeatures
	{
		#region Constructors
		public UniWebsiteWebsiteFeatures()
		{
		}
		#endregion


		#region Public Overridden Methods
		public override bool HasContentBlock(string patternName)
		{
			// ArrayList.Contains compares using string equality, so matching is exact and
			// case-sensitive: "search" is refused, while "Search" falls through to the base check.
			if (forbiddenContentBlockPatterns.Contains(patternName))
			{
				return false;
			}

			return base.HasContentBlock (patternName);
		}

		public override bool HasWebpage(string patternName)
		{
			// Uses the same veto rule as for content blocks. For example, "page-shopping-cart"
			// always returns false, while "page-home" is left to the base class.
			if (forbiddenWebpagePatterns.Contains(patternName))
			{
				return false;
			}

			return base.HasWebpage (patternName);
		}
		#endregion


		public override BusinessObjectives BusinessObjectives
		{
			get
			{
				return BusinessObjectives.Shop;
			}
		}

		public override bool PaymentsOnline
		{
			get
			{
				return false;
			}
		}

		#region Private Fields
		/// <summary>
		/// Each instance builds its own copy of both lists. A name listed here is hidden no matter
		/// what the base class would report.
		/// </summary>
		private ArrayList forbiddenContentBlockPatterns = new ArrayList
		(
			new String[]
			{
				"banner-products-featured",
				"banner-special-offers",
				"banner-categories",
				"banner-brands",
				"brands-list",
				"more-images",
				"errors",
				"enquiry-form",
				"search",
				"product-list",
				"product-item",
				"product-list-featured",
				"product-list-special-offers",
				"product-list-category",
				"product-list-search-results",
				"product-list-brand-products",
				"product-details",
				"category-info",
				"brand-info",
				"cart-shipping-form",
				"cart-customer-form",
				"cart-payment-form",
				"cart-shopping-form",
				"cart-order-details-info",
				"title",
				"image-with-caption",
				"top-level-menu",
				"menu-bar-second-level",
				"text-section-special",
				"product-list-for-category",
				"categories-list",
				"breadcrumb"
			}
		);

		private ArrayList forbiddenWebpagePatterns = new ArrayList
		(
			new String[]
			{
				"page-error",
				"page-error-404",
				"page-error-500",
				"page-product-details",
				"page-category",
				"page-enquiry",
				"page-feedback-confirmation",
				"page-online-shop",
				"page-search-results",
				"page-shopping-cart",
				"page-customer-details",
				"page-more-images",
				"page-brand-products",
				"page-delivery-address",
				"page-payment-method",
				"page-order-confirmation",
				"page-order-email-confirmation"
			}
		);
		#endregion
	}
}
