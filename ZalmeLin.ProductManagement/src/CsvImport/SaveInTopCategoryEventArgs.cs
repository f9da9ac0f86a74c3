using System;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// A product goes into a new category created at the top level of the catalogue.
	/// </summary>
	public class SaveInTopCategoryEventArgs : EventArgs
	{
		private string categoryName;

		public SaveInTopCategoryEventArgs(string categoryName)
		{
			this.categoryName = categoryName;
		}

		public string CategoryName
		{
			get { return categoryName; }
		}
	}
}
