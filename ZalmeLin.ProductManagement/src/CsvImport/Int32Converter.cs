using System;
using System.Globalization;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Reads a whole-number column into an optional int property between 0 and the given maximum.
	/// </summary>
	public class Int32Converter : BaseConverter
	{
		private int maxValue;

		public Int32Converter(string propertyName, int maxValue)
			: base(propertyName, false)
		{
			this.maxValue = maxValue;
		}

		protected override bool Convert(string text)
		{
			int value;
			if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				return false;
			}
			if (value < 0 || value > maxValue)
			{
				return false;
			}
			CurrentProduct.SetProperty(PropertyName, value);
			return true;
		}
	}
}
