/*
 * Converts a trimmed CSV value to a double between 0 and the maximum, both ends included, and
 * stores it on the product.
 */
using System;
using System.Globalization;

namespace ZalmeLin.ProductManagement.CsvImport
{
	/// <summary>
	/// Reads a number column into a double property between 0 and the given maximum.
	/// </summary>
	public class DoubleConverter : BaseConverter
	{
		private double maxValue;

		public DoubleConverter(bool isMandatory, string propertyName, double maxValue)
			: base(propertyName, isMandatory)
		{
			this.maxValue = maxValue;
		}

		protected override bool Convert(string text)
		{
			double value;
			// The invariant format is tried first, so "1,234.5" is 1234.5 in any culture; the
			// current culture is tried only when that fails.
			if (!double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value)
				&& !double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value))
			{
				return false;
			}
			// A negative value or one above maxValue fails, which the base reports as an error on
			// the product.
			if (value < 0 || value > maxValue)
			{
				return false;
			}
			CurrentProduct.SetProperty(PropertyName, value);
			return true;
		}
	}
}
