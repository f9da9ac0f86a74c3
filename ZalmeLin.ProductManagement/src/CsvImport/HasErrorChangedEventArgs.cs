using System;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// A product's property could not be read from its CSV column.
	/// </summary>
	public class HasErrorChangedEventArgs : EventArgs
	{
		private string propertyName;
		private string columnName;
		private bool isMandatory;

		public HasErrorChangedEventArgs(string propertyName, string columnName, bool isMandatory)
		{
			this.propertyName = propertyName;
			this.columnName = columnName;
			this.isMandatory = isMandatory;
		}

		public string PropertyName
		{
			get { return propertyName; }
		}

		public string ColumnName
		{
			get { return columnName; }
		}

		public bool IsMandatory
		{
			get { return isMandatory; }
		}
	}
}
