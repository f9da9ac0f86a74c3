using System;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Reads a text column into a string property of at most the given length.
	/// </summary>
	public class StringConverter : BaseConverter
	{
		private int maxLength;

		public StringConverter(bool isMandatory, string propertyName, int maxLength)
			: base(propertyName, isMandatory)
		{
			this.maxLength = maxLength;
		}

		public StringConverter(string propertyName, bool isMandatory, int maxLength)
			: this(isMandatory, propertyName, maxLength)
		{
		}

		protected override bool Convert(string text)
		{
			if (text.Length > maxLength)
			{
				return false;
			}
			CurrentProduct.SetProperty(PropertyName, text);
			return true;
		}
	}
}
