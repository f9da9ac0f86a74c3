using System;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Reads the category name of a product. An existing category gives its Id; a new name is
	/// reported as a category to create, at the top level of the catalogue.
	/// </summary>
	public class CategoryConverter : BaseConverter
	{
		private int maxLength;

		public CategoryConverter(int maxLength)
			: base("Category", true)
		{
			this.maxLength = maxLength;
		}

		protected override bool Convert(string text)
		{
			if (text.Length > maxLength)
			{
				return false;
			}
			CurrentProduct.CategoryName = text;
			CategoryCollection categories = (CategoryCollection)Catalogue.ActiveInstance.GetExists(typeof(CategoryCollection), "Name", text);
			if (categories.Rows.Count > 0)
			{
				CurrentProduct.CategoryId = ((Category)categories.Rows[0]).Id;
			}
			else
			{
				CurrentProduct.CategoryId = Int32.MinValue;
				CurrentProduct.SetMustBeCreated(PropertyName, text);
				CurrentProduct.SetBeSaveInTopCategory(text);
			}
			return true;
		}
	}
}
