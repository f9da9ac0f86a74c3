/*
 * Database collection whose rows the base class builds as ShippingTaxCalculationType, using the
 * assembly-qualified name from RowClassName.
 */
using System;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class ShippingTaxCalculationTypeCollection : AbstractDbObjectEntity
	{
		static readonly string ROW_CLASS_NAME="ZalmeLin.ProductManagement.ShippingTaxCalculationType, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
		
		protected override string RowClassName
		{
			get 
			{
				return ROW_CLASS_NAME; 
			}
		}
	}
}
