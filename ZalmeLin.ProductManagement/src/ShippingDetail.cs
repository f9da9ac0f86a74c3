/*
 * One range row of a shipping method: a threshold Value with its Cost, linked by ShippingId.
 * CompareTo orders rows by Value.
 */
using System;
using System.Collections;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class ShippingDetail : Common.DbRowEntity, IComparable
	{
		protected int id;
		protected int shippingId;
		protected double value;
		protected double cost;
		
		public int Id 
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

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

		public double Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Integer form of Value, scaled by the owning shipping's type: ×100 for order value, ×1000
		/// for weight, 0 otherwise. Example: 12.34 under the value type gives 1234, and 1.2 under
		/// the weight type gives 1200. Each check looks up the shipping again.
		/// </summary>
		public int ValueInPoints
		{
			get
			{
				int result=0;
				if(Shipping.ShippingTypeId==Shipping.OrderValueShippingTypeId)
				{
					result= (int)Math.Round(value*100);
				}
				if(Shipping.ShippingTypeId==Shipping.OrderWeightShippingTypeId)
				{
					result = (int)Math.Round(value*1000);
				}
				return result;
			}
		}

		public double Cost
		{
			get
			{
				return cost;
			}
			set
			{
				cost = value;
			}
		}
		
		
		/// <summary>
		/// int.MinValue marks no shipping; in that case a new, empty Shipping is returned instead
		/// of null.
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
	
		public override IList GetPkNames() 
		{
			IList metas = new ArrayList(1);
			metas.Add("Id");
			return metas;
		}

		/// <summary>
		/// The cast throws InvalidCastException for objects of another type; rows with equal Values
		/// compare as 0.
		/// </summary>
		public int CompareTo(object obj)
		{
			ShippingDetail sd = (ShippingDetail)obj;
			if(Value<sd.Value)
			{
				return -1;
			}
			else if(Value==sd.Value)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}
	}
}
