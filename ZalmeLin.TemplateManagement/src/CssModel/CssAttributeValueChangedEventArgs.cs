/*
 * Carries the attribute whose value changed to event handlers; it is set once in the constructor
 * and only read afterwards.
 */
using System;

namespace ZalmeLin.TemplateManagement.CssModel
{

	public class CssAttributeValueChangedEventArgs:EventArgs
	{
		ICssAttribute cssAtribute;

        public CssAttributeValueChangedEventArgs( ICssAttribute cssAtribute)
		{
            this.cssAtribute = cssAtribute;
		}
		public ICssAttribute CssAtribute
		{
			get { return cssAtribute; }
		}
	}
}
