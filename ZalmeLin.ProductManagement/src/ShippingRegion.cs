/*
 * Link row between a shipping method and a region, keyed by both ids together.
 */
using System.Collections;
using ZalmeLin.Framework;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	public class ShippingRegion : DbRowEntity
	{
		protected int shippingId;
		protected int regionId;
		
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

		public int RegionId 
		{
			get
			{
				return regionId;
			}
			set
			{
				regionId = value;
			}
		}
		
		
		/// <summary>
		/// Not stored. int.MinValue means no link, and reads then return a new empty object rather
		/// than null. Setting null stores int.MinValue.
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
		/// Looked up in the catalogue on every read; Shipping.Regions matches rows by calling
		/// Equals on this value.
		/// </summary>
		[StorageAttributeState(StorageState.NotStorable)]
		public Region Region
		{
			get
			{
				if(RegionId!=int.MinValue)
				{
					return Catalogue.ActiveInstance.GetRegionById(RegionId);
				}
				else
				{
					return new Region();
				}
			}
			set
			{
				RegionId=int.MinValue;
				if(value!=null)
				{
					RegionId=value.Id;
				}
			}
		}
		
		/// <summary>
		/// Composite key of ShippingId and RegionId, in that order.
		/// </summary>
		public override IList GetPkNames() 
		{
			IList metas = new ArrayList(2);
			metas.Add("ShippingId");
			metas.Add("RegionId");
			return metas;
		}

	}
}
