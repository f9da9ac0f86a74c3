/*
 * Numbers the kinds of option editor control, with NONE as zero.
 */
namespace ZalmeLin.ProductManagement.ProductEditors
{
	public enum OptionTypes
	{
		NONE = 0,
		EDITBOX = 1,
		CHECKBOX = 2,
		CHOICELIST = 3
	}
}
