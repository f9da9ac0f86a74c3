/*
 * Parser that accepts a value when it fully matches one regular expression, recording it under its
 * own HtmlName.
 */
using System.Text.RegularExpressions;
using DhtmlEditor.CssEditor.Parsers;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.CssModel.Parsers;

namespace DhtmlEditor.CssEditor.Parsers
{
	/// <summary>
	/// Summary description for RegexParser.
	/// </summary>
	public class RegexParser:AbstractParser
	{
		private Regex regex;
		private string htmlName;
		
		public RegexParser(string htmlName, string pattern)
		{
			this.htmlName = htmlName;
			regex = new Regex(pattern);
		}

		public override string HtmlName
		{
			get{ return htmlName; }
		}
		
		protected override IStringValueCollectionBuilder CreateResultBuilder()
		{
			return new StringValueCollectionBuilder(false);
		}
		
		protected override void PerformParse()
		{
			// Scans values in order and records only the first one that is either this attribute's
			// empty marker or a regex match, then stops; later values stay unparsed.
			for(int i=0; i<ValuesToParse.Count; i++)
			{
				string value = ValuesToParse[i];
				if (CssEmptyValue.IsEmpty(htmlName, value))
				{
					AddParsedValue(htmlName, value);
					return;
				}
				// The regex is built without options, so matching is case-sensitive.
				Match match = regex.Match(value);
				if (match.Success)
				{
					AddParsedValue(htmlName, match.Value);
					return;
				}
			}
		}
	}
}
