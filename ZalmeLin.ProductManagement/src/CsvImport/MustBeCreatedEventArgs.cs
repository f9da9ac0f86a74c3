using System;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// A product refers to a category or brand that the import will create.
	/// </summary>
	public class MustBeCreatedEventArgs : EventArgs
	{
		private string propertyName;
		private string propertyValue;

		public MustBeCreatedEventArgs(string propertyName, string propertyValue)
		{
			this.propertyName = propertyName;
			this.propertyValue = propertyValue;
		}

		public string PropertyName
		{
			get { return propertyName; }
		}

		public string PropertyValue
		{
			get { return propertyValue; }
		}
	}
}
