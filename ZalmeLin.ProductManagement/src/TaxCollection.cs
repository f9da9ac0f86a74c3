/*
 * Collection of Tax rows, plus a helper that builds a select query for looking up a tax by name.
 */
using System;

namespace ZalmeLin.ProductManagement
{
	public class TaxCollection : ZalmeLin.Framework.AbstractDbObjectEntity
	{
		private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.Tax, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

		protected override string RowClassName
		{
			get
			{
				return ROW_CLASS_NAME;
			}
		}

		public string GetTaxByNameQery( string name )
		{
			// Doubling each apostrophe keeps the name inside the SQL literal, so O'Neil becomes
			// O''Neil. A null name concatenates as empty and gives Name=''.
			string escapedName = (name != null) ? name.Replace( "'", "''" ) : null;
			return base.GetDefaultSelectQuery() + "WHERE Name='" + escapedName + "'";
		}
	}
}
