using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Summary description for CountryCollection.
	/// </summary>
	public class CountryCollection : AbstractDbObjectEntity
	{
		// Define the class of the collection rows.
		private static readonly string ROW_CLASS_NAME
			= "ZalmeLin.ProductManagement.Country, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";

		public CountryCollection()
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
	}
}
