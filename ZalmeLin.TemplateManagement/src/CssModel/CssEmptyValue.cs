/*
 * Produces one placeholder CssValue per attribute name, marking that no value is set. Each
 * placeholder is built on first request and then reused from a shared table.
 */
using System;
using System.Collections;


namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssEmptyValue
	{
		CssEmptyValue()
		{
		}

		public static CssValue GetEmptyValue(string htmlName)
		{
			CssValue emptyValue=(CssValue)emptyValues[htmlName];
			if( emptyValue==null )
			{
				// For example, "border-top-color" gives "<no-color>" and "font-size" gives
				// "<no-size>"; names matching no rule get an empty string.
				string emptyString=CreateEmptyStringValue(htmlName);
				emptyValue=new CssValue(emptyString,new CssEmptyValue(),typeof(CssEmptyValue),false);
				emptyValues.Add(htmlName,emptyValue);
			}
			return emptyValue;
		}

		private static string CreateEmptyStringValue(string htmlName)
		{
			// Prefix and suffix tests run before the exact-name switch, so any "padding-" or
			// "margin-" name becomes "<no-value>".
			if( htmlName.StartsWith("padding-") || htmlName.StartsWith("margin-") )
			{
				return "<no-value>";
			}
			if( htmlName.StartsWith("border-") && htmlName.EndsWith("-color") )
			{
				return "<no-color>";
			}
			if( htmlName.StartsWith("border-") && htmlName.EndsWith("-style") )
			{
				return "<no-style>";
			}
			if( htmlName.StartsWith("border-") && htmlName.EndsWith("-width") )
			{
				return "<no-width>";
			}
			
			switch(htmlName)
			{
				case "font-size":	return "<no-size>";
				case "font-family":   return "<no-family>";
				case "background-position-x":   return "<no-value>";
				case "background-position-y":   return "<no-value>";
				case "list-style-type":   return "<no-type>";
			}		
			return string.Empty;
		}

		public static bool IsEmpty(string htmlName, string value)
		{
			// Compares the value text with the placeholder's text, so "<no-width>" counts as empty
			// for "border-left-width".
			return GetEmptyValue(htmlName).ToString()==value;
		}




		public static IDictionary emptyValues=new Hashtable();
	}



}
