using ZalmeLin.Framework;

	namespace ZalmeLin.ProductManagement.ProductCatalogueSettings
{
	/// <summary>
	/// CatalogueLayoutCollection holds CatalogueLayout rows.
	/// </summary>
	public class CatalogueLayoutCollection : AbstractDbObjectEntity
	{
	    private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductCatalogueSettings.CatalogueLayout";
	    public CatalogueLayoutCollection()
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
