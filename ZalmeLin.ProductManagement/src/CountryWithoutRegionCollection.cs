/*
 * Loads the Country rows that belong to no region, using the same row class as the country
 * collection.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// CountryWithoutRegionCollection class.
	/// </summary>
	public class CountryWithoutRegionCollection : AbstractDbObjectEntity
	{
		// Define the class of the collection rows.
		private static readonly string ROW_CLASS_NAME
			= "ZalmeLin.ProductManagement.Country, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
		public CountryWithoutRegionCollection()
		{
			
		}

		// Override RowClassName property
		protected override string RowClassName
		{
			get
			{
				return ROW_CLASS_NAME;
			}
		}

		protected override string GetDefaultSelectQuery()
		{
			// The correlated subquery refers to Country.Id, so the base query must read from the
			// Country table for this clause to work.
			return base.GetDefaultSelectQuery()+ @" WHERE (NOT EXISTS (SELECT 1
                       FROM CountryInRegion
                      WHERE
                            CountryInRegion.CountryId = Country.Id))";
		}
	}
}
