/*
 * Shows a ProductOption by its Name in bound controls; any other object type fails the cast.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding.ControlsRender;


namespace ZalmeLin.ProductManagement.ProductOptions
{
	public class OptionRender: ControlRender
	{
		public override string GetText(object obj)
		{
			return ((ProductOption)obj).Name;
		}
	}
}
