using System;

using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.ProductManagement.ProductTaxesEditor
{
	/// <summary>
	/// Shows a tax that can be added to a product by its name and value.
	/// </summary>
	public class ProductOverrideTaxRender : ControlRender
	{
		public ProductOverrideTaxRender()
		{
		}

		public override string GetText(object obj)
		{
			if (obj is Tax)
			{
				Tax tax = (Tax)obj;
				return string.Format("{0} ({1})", tax.Name, tax.FormattedTaxValue);
			}
			return base.GetText(obj);
		}
	}
}
