/*
 * Event data holding a single ICssAttribute, fixed at construction and exposed read-only.
 */
using System;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssAttributeValueEventArgs:EventArgs
	{
		ICssAttribute cssAttribute;

		public CssAttributeValueEventArgs( ICssAttribute cssAttribute)
		{
			this.cssAttribute=cssAttribute;
		}
		public ICssAttribute CssAttribute
		{
			get { return cssAttribute; }
		}
	}
}
