/*
 * Font shorthand attribute; its parser is built around the children's font-size parser.
 */
using DhtmlEditor.CssEditor;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.Font
{
	public class FontCssAttribute : AbstractCompositeCssAttribute
	{
		protected override IParser CreateParser()
		{
			return new FontParser(Children.Parsers);
		}
	}
}
