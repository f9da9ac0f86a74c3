/*
 * Builds the composite for one border line by reusing, rather than creating, the side attributes
 * already inside the style's border composite. Every grandchild of border whose name starts with
 * this HtmlName is added, so both composites share those objects.
 */
using System;
using ZalmeLin.TemplateManagement.CssModel.Attributes.RectComposite;
using ZalmeLin.Framework.CommonUtils.Cash;
using ZalmeLin.Framework.DataFlow;

namespace ZalmeLin.TemplateManagement.CssModel.Factory
{
	/// <summary>
	/// Summary description for BorderLineCssAttributeInformation.
	/// </summary>
	public class BorderLineCssAttributeInformation:AbstractCssAttributeInformation
	{
		public BorderLineCssAttributeInformation()
		{
			this.AttributeClassName = "DefaultComposite.DefaultCompositeCssAttribute";
		}

		protected override void Configure()
		{
			Attributes.AbstractCompositeCssAttribute composite = (Attributes.AbstractCompositeCssAttribute)RequireChildren("border");
			foreach(RectCssAttribute ra in composite.Children)
			{
				foreach(ICssAttribute attr in ra.Children)
				{
					if (attr.HtmlName.StartsWith(this.HtmlName))
					{
						((Attributes.AbstractCompositeCssAttribute)CurrentCssAttribute).Children.Add(attr);
					}
				}
			}
		}
	}
}
