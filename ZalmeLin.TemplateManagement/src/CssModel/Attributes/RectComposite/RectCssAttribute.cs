/*
 * Box-side shorthand attribute; its parser uses the first child parser and the single child-name
 * pattern.
 */
using System;
using DhtmlEditor.CssEditor;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.RectComposite
{
	public class RectCssAttribute : AbstractCompositeCssAttribute
	{
		protected override IParser CreateParser()
		{
			return new RectParser(Children.Parsers, CssAttributeInformation.ChildrenAttributeNames.Single);
		}

	}
}
