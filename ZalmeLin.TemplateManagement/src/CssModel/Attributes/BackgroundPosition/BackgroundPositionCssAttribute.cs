/*
 * Builds the shorthand parser from the background-position-x and background-position-y children's
 * parsers, so both children must exist.
 */
using DhtmlEditor.CssEditor;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.BackgroundPosition
{
	public class BackgroundPositionCssAttribute : AbstractCompositeCssAttribute
	{
		protected override IParser CreateParser()
		{
			return new BackgroundPositionParser(HtmlName, Children["background-position-x"].Parser, Children["background-position-y"].Parser);
		}
	}
}
