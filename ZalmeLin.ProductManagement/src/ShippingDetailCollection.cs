/*
 * Collection of ShippingDetail rows for one shipping. The base select is narrowed by the :Id
 * parameter and sorted by Value ascending.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class ShippingDetailCollection : AbstractDbObjectEntity
	{
		static readonly string ROW_CLASS_NAME="ZalmeLin.ProductManagement.ShippingDetail, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
		
		protected override string RowClassName
		{
			get 
			{
				return ROW_CLASS_NAME; 
			}
		}

		protected override String GetDefaultSelectQuery() 
		{
			return base.GetDefaultSelectQuery()+" WHERE ShippingId = :Id ORDER By Value ASC";
		}


	}
}
