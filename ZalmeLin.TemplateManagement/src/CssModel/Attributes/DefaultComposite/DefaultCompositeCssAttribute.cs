/*
 * Shorthand attribute whose parser runs every child's parser in turn over the value list.
 */
using DhtmlEditor.CssEditor;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.DefaultComposite
{
	public class DefaultCompositeCssAttribute : AbstractCompositeCssAttribute
	{
		protected override IParser CreateParser()
		{
			return new DefaultCompositeParser(HtmlName, Children.Parsers);
		}
	}
}
