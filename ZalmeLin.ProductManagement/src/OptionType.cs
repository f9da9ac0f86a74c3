/*
 * Two small enums: option input styles and preview modes. PreviewMode starts at 1, so its default
 * value of 0 matches no member.
 */
namespace ZalmeLin.ProductManagement
{
	public enum OptionType
	{
		Text = 0,
		List = 1,
		RadioButton = 2,
		Checkbox = 3
	}

	public enum PreviewMode
	{
		Category = 1,
		PreviewProduct = 2
	}
}
