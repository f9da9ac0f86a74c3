using ZalmeLin.Framework.BusinessLogic;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// A product that goes into a new category created at the top level of the catalogue.
	/// </summary>
	public class SaveInTopCategoryError : BaseErrorContainer
	{
		public SaveInTopCategoryError(string categoryName)
			: base(categoryName)
		{
		}
	}
}
