/*
 * Detects placeholder values by a '<' in their text and masks them for display.
 */
using System;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public class EmptyValueFilter
	{
		static bool performFiltering=true;
		public static object ToDisplay(object value)
		{
			// "<no-size>" becomes "<...>", while "12px" and null pass through unchanged.
			if( HasEmptyValues(value) )
			{
				return "<...>";
			}
			return value;
		}

		public static bool HasEmptyValues(object value)
		{
			if( performFiltering && value!=null ) 
			{
				string stringValue=value.ToString();
				if( stringValue.IndexOf('<')>=0 )
				{
					return true;
				}
			}
			return false;
		}
	}
}
