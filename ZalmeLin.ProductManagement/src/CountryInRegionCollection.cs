using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// CountryInRegionCollection class.
	/// </summary>
	public class CountryInRegionCollection : AbstractDbObjectEntity
	{
		// Define the class of the collection rows.
		private static readonly string ROW_CLASS_NAME
			= "ZalmeLin.ProductManagement.CountryInRegion, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
		public CountryInRegionCollection()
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
			return base.GetDefaultSelectQuery()+" WHERE RegionId = :Id";
		}
	}
}
