/*
 * Link row between a shipping method and a tax, keyed by ShippingId and TaxId together.
 */
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	public class ShippingTax : DbRowEntity
	{
		protected int shippingId;
		protected int taxId;
		
		public int ShippingId 
		{
			get
			{
				return shippingId;
			}
			set
			{
				shippingId = value;
			}
		}

		public int TaxId 
		{
			get
			{
				return taxId;
			}
			set
			{
				taxId = value;
			}
		}
		
		
		/// <summary>
		/// Same rule as the other link rows: int.MinValue means unset, reads then return a new
		/// empty object, and setting null stores int.MinValue.
		/// </summary>
		[StorageAttributeState(StorageState.NotStorable)]
		public Shipping Shipping
		{
			get
			{
				if(ShippingId!=int.MinValue)
				{
					return Catalogue.ActiveInstance.GetShippingById(ShippingId);
				}
				else
				{
					return new Shipping();
				}
			}
			set
			{
				ShippingId=int.MinValue;
				if(value!=null)
				{
					ShippingId=value.Id;
				}
			}
		}
		
		/// <summary>
		/// Looked up in the active catalogue on every read; Shipping.Taxes matches rows by calling
		/// Equals on this value.
		/// </summary>
		[StorageAttributeState(StorageState.NotStorable)]
		public Tax Tax
		{
			get
			{
				if(TaxId!=int.MinValue)
				{
					return Catalogue.ActiveInstance.GetTaxById(TaxId);
				}
				else
				{
					return new Tax();
				}
			}
			set
			{
				TaxId=int.MinValue;
				if(value!=null)
				{
					TaxId=value.Id;
				}
			}
		}
		
		public override IList GetPkNames() 
		{
			IList metas = new ArrayList(2);
			metas.Add("ShippingId");
			metas.Add("TaxId");
			return metas;
		}

	}
}
