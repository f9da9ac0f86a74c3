using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement.ProductCatalogueSettings
{
	/// <summary>
	/// CategoryLayoutCollection holds CategoryLayout rows.
	/// </summary>
	public class CategoryLayoutCollection : AbstractDbObjectEntity
	{
	    private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductCatalogueSettings.CategoryLayout, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
	    public CategoryLayoutCollection()
		{
			
		}
		
        /// <summary>
        /// Returns name to class wich is represented in collection rows.
        /// </summary>
        protected override string RowClassName
        {
            get { return ROW_CLASS_NAME; }
        }

	}
}
