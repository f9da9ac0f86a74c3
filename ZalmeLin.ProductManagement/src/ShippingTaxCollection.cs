/*
 * Collection of ShippingTax link rows for one shipping, selected by ShippingId through the :Id
 * parameter. It also holds an Owner of type Product, which it only stores and returns.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class ShippingTaxCollection : AbstractDbObjectEntity
	{
		static readonly string ROW_CLASS_NAME="ZalmeLin.ProductManagement.ShippingTax, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
		
		private Product owner;

		protected override string RowClassName
		{
			get 
			{
				return ROW_CLASS_NAME; 
			}
		}

		protected override String GetDefaultSelectQuery() 
		{
			return base.GetDefaultSelectQuery()+" WHERE ShippingId = :Id";
		}

		public Product Owner
		{
			get
			{
				return owner;
			}
			set
			{
				owner=value;
			}
		}
	}
}
