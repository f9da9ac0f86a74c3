using System;
using System.Data;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Reads one column of a CSV row into one property of the imported product. A value that can't
	/// be converted is reported on the product as an error, a critical one when the property is
	/// mandatory.
	/// </summary>
	public abstract class BaseConverter
	{
		private string columnName = string.Empty;
		private string propertyName;
		private bool isMandatory;
		private DataRow currentRow;
		private LProduct currentProduct;

		protected BaseConverter(string propertyName, bool isMandatory)
		{
			this.propertyName = propertyName;
			this.isMandatory = isMandatory;
		}

		#region Properties

		/// <summary>
		/// The CSV column read by this converter.
		/// </summary>
		public string ColumnName
		{
			get { return columnName; }
			set { columnName = value; }
		}

		/// <summary>
		/// The product property written by this converter.
		/// </summary>
		public string PropertyName
		{
			get { return propertyName; }
		}

		public LProduct CurrentProduct
		{
			get { return currentProduct; }
		}

		#endregion

		public bool IsMandatory()
		{
			return isMandatory;
		}

		/// <summary>
		/// Sets the row to read and the product to fill.
		/// </summary>
		public void Initialize(DataRow row, LProduct product)
		{
			currentRow = row;
			currentProduct = product;
		}

		/// <summary>
		/// Converts the column's value of the current row into the product's property. An empty
		/// value is an error only for a mandatory property.
		/// </summary>
		public void TryConvert()
		{
			string text = GetText();
			if (text.Length == 0)
			{
				if (IsMandatory())
				{
					currentProduct.SetError(PropertyName, ColumnName, true);
				}
				return;
			}
			if (!Convert(text))
			{
				currentProduct.SetError(PropertyName, ColumnName, IsMandatory());
			}
		}

		/// <summary>
		/// Writes the value to the current product; false when it can't be converted.
		/// </summary>
		protected abstract bool Convert(string text);

		private string GetText()
		{
			if (currentRow == null || !currentRow.Table.Columns.Contains(columnName) || currentRow.IsNull(columnName))
			{
				return string.Empty;
			}
			return currentRow[columnName].ToString().Trim();
		}
	}
}
