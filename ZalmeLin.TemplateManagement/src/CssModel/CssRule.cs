/*
 * Holds one CSS rule, made of a selector and its CssStyle, and converts it to and from text. Parse
 * fills the style's attributes from the declarations and reports problems to ParsingScope's
 * current sink instead of stopping. CssText writes the selector, the braces and the attributes'
 * text back out.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using ZalmeLin.Framework.CommonUtils;


namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssRule
	{
		string selectorText;
		CssStyle style=new CssStyle();


		public CssRule()
		{
		}

		public string SelectorText
		{
			get { return selectorText; }
			set { selectorText = value!=null?value.Trim():null; }
		}

		public CssStyle Style
		{
			get { return style; }
		}

		public void Parse(string ruleText)
		{
			// Takes text from the first non-blank character up to the last '{' on that line, since
			// '.' stops at a line break; "  h1 .a { color: red }" yields "h1 .a ", which the
			// setter trims.
			Match selectorMatch=Regex.Match(ruleText,@"[^\s].*(?=(\s*{))");
			
			string selector=selectorMatch.Value;
			if( selector==string.Empty )
			{
				ParsingScope.CurrentConverterErrors.NotifyEmptySelector(ruleText);
			}
			SelectorText=selector;

			Match styleMatch=Regex.Match(ruleText,@"(?<={).*");
			string stylesString=styleMatch.Value;
			if( stylesString==string.Empty )
			{
				ParsingScope.CurrentConverterErrors.NotifyEmptyRuleAttributes(ruleText);
			}

			string[] attributes=stylesString.Split(';');
			if( attributes.Length==0 )
			{
				return;
			}
			foreach (string attribute in attributes) 
			{
				// Splitting at the first colon only keeps any later colons inside the value;
				// segments without a colon, such as a trailing " }", are skipped.
				string[] attributeValue=attribute.Split(new char[] {':'}, 2);
				if( attributeValue.Length!=2 )
				{
					continue;
				}
				// The pattern needs two or more characters, so a one-letter name comes out empty.
				string name=Regex.Match(attributeValue[0],@"[^\s].*[^\s]").Value.ToLower();
				string stringValue=string.Empty;
				stringValue=attributeValue[1];

				if( name==string.Empty || stringValue==string.Empty )
				{
					ParsingScope.CurrentConverterErrors.NotifyEmptyAttributeName(ruleText);
					continue;
				}

				try
				{
					ICssAttribute cssAttribute=Style.Attributes[name.ToLower()];
					cssAttribute.Value=cssAttribute.ConvertFrom(stringValue);
				}
				catch( Exception ex )
				{
					ParsingScope.CurrentConverterErrors.NotifyException(ex);
					continue;
				}
			}
		}


		public string CssText
		{
			get
			{
				if( SelectorText==string.Empty )
				{
					return string.Empty;
				}
				StringBuilder ruleText=new StringBuilder(200);
				ruleText.Append(SelectorText);
				ruleText.Append(Environment.NewLine);
				ruleText.Append("{");
				ruleText.Append(Environment.NewLine);
				ruleText.Append(Style.Attributes.CssText);
				ruleText.Append("}");
				ruleText.Append(Environment.NewLine);
				return ruleText.ToString();
			}
		}
	}
}
