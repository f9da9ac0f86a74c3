/*
 * Product-list entry for a special offer, stored in the ProductListProduct table. Setting
 * ProductId loads the related product and caches its name, stock item id and a localized
 * description of how it is sold. The read-only display properties then return those cached values.
 * The description text is chosen by the product's selling type id and filled from resource strings
 * with component quantities and names.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Summary description for Special.
	/// </summary>
	public class SpecialOffer : ProductListProduct
	{
		public SpecialOffer()
		{
			
		}
		
		/// <summary>
		/// The base setter runs first so that GetRelatedProduct sees the new id. The cached fields
		/// are refreshed only here, so later changes to the product do not reach them until the id
		/// is set again.
		/// </summary>
		public override int ProductId
		{
			set
			{
				base.ProductId = value;
				Product prod = GetRelatedProduct();
				productName=prod.Name;
				productStockItemId=prod.StockItemId;
				specialOfferDescription = GetSpecialOfferDescription(prod);
			}
			get
			{
				return base.ProductId;
			}
		}

		/// <summary>
		/// Reads and writes the table of plain product-list entries rather than a table of its own.
		/// </summary>
		protected override string GetDbObject()
		{
			return "ProductListProduct";
		}

		/// <summary>
		/// Selling type 4 maps to a single-name text, 2 and 3 to two-component texts, and any other
		/// id to null.
		/// </summary>
		private string GetSpecialOfferDescription(Product product)
		{
			int pSellingTypeId =  product.ProductSellingTypeId;
			switch(pSellingTypeId)
			{
				case 4:
					return String.Format(ResourceMgr.GetRS(GetType(),"selling_type_td_4"),product.Name);
				// Reads the first two components and their quantities by position; a product with
				// fewer than two components makes the indexer throw.
				case 2:
				{
					ArrayList components = (ArrayList)product.ProductComponentProducts;
					ArrayList percents = (ArrayList)product.ProductComponents;
					string componentName1 = ((Product)components[0]).Name;
					string componentName2 = ((Product)components[1]).Name;
					string componentQntity1 =((ProductComponent)percents[0]).QuantityInProduct.ToString();
					string componentQntity2 =((ProductComponent)percents[1]).QuantityInProduct.ToString();
					return String.Format(ResourceMgr.GetRS(GetType(),"selling_type_td_2"),componentQntity1,componentName1,componentQntity2,componentName2);
				}
				case 3:
				{
					ArrayList components = (ArrayList)product.ProductComponentProducts;
					ArrayList compProds = (ArrayList)product.ProductComponents;
					string componentName1 = ((Product)components[0]).Name;
					string componentName2 = ((Product)components[1]).Name;
					string componentQntity1 =((ProductComponent)compProds[0]).QuantityInProduct.ToString();
					string componentQntity2 =((ProductComponent)compProds[1]).QuantityInProduct.ToString();
					// The price rule comes from the second component only. DiscountPercenage picks
					// the percent text; any other rule picks the fixed-price text.
					int pRuleId = ((ProductComponent)compProds[1]).PriceRuleId;
					string pPriceRule = (pRuleId==(int)SpecialOfferEditors.ProductComponentPriceRuleEnum.DiscountPercenage)?
						ResourceMgr.GetRS(GetType(),"percent_discount"):
						ResourceMgr.GetRS(GetType(),"fixed_price");
					return String.Format(ResourceMgr.GetRS(GetType(),"selling_type_td_3"),componentQntity1,componentName1,componentQntity2,componentName2,pPriceRule);
				}
				default: 
					return null;
			}			
		}
		
		[ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
		public string ProductStockItemId
		{
			get
			{
				return productStockItemId;
			}
		}
		
		[ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
		public string ProductName
		{
			get
			{
				return productName;
			}
		}

		[ExtraDataColumnVisibilityState(ExtraDataColumnVisibilityState.Show)]
		public string SpecialOfferDescription
		{
			get
			{
				return specialOfferDescription;
			}
		}

		/// <summary>
		/// Null until ProductId has been set.
		/// </summary>
		public override string ToString()
		{
			return productName;
		}

		private String productName;
		private String productStockItemId;
		private string specialOfferDescription;
	}
}
