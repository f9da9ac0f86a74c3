using System;
using System.ComponentModel;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

namespace ZalmeLin.ProductManagement.SpecialOfferEditors
{
	/// <summary>
	/// Numeric box of the special offer pages that edits either a percentage or an amount.
	/// </summary>
	public class NumericEditEx : NumericEditBox
	{
		private NumericEditType numericEditType = NumericEditType.Decimal;

		public NumericEditEx()
		{
			ValueType = NumericEditValueType.Double;
		}

		/// <summary>
		/// Percent edits whole percentages, Decimal edits amounts with two decimals.
		/// </summary>
		[DefaultValue(NumericEditType.Decimal)]
		public NumericEditType NumericEditType
		{
			get { return numericEditType; }
			set
			{
				numericEditType = value;
				DecimalDigits = value == NumericEditType.Percent ? 0 : 2;
			}
		}
	}
}
