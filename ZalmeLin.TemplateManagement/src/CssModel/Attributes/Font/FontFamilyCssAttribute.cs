/*
 * String-valued attribute that parses comma-separated font family lists instead of keywords.
 */
using DhtmlEditor.CssEditor;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.Font
{
	public class FontFamilyCssAttribute : EnumCssAttribute
	{
		protected override IParser CreateParser()
		{
			return new FontFamilyParser();
		}
	}
}
