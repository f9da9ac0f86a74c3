/*
 * Collection of TaxRegion rows that are loaded for one tax.
 */
using System;

namespace ZalmeLin.ProductManagement
{
	public class TaxRegionCollection : ZalmeLin.Framework.AbstractDbObjectEntity
	{
		private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.TaxRegion, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

		protected override string RowClassName
		{
			get
			{
				return ROW_CLASS_NAME;
			}
		}

		protected override string GetDefaultSelectQuery()
		{
            // Appends a filter so that only rows whose TaxId equals the :Id parameter are
            // selected.
            return base.GetDefaultSelectQuery() + " WHERE TaxId = :Id";
		}
	}
}
