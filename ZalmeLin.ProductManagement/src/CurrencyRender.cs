/*
 * Supplies display text for currency items, using the currency's Name.
 */
using ZalmeLin.Framework.Binding.ControlsRender;
using ZalmeLin.ProductManagement.Common;

namespace ZalmeLin.ProductManagement
{
	public class CurrencyRender : ControlRender
	{
		public override string GetText(object obj)
		{
			// A non-Currency object throws InvalidCastException; null fails when Name is read.
			Currency currency = (Currency)obj;

			return currency.Name;
		}

		public CurrencyRender()
		{}

	}
}
