/*
 * Static builders for regex-based value parsers, plus a helper that normalizes value strings.
 * Enumerated value sets become one anchored alternation, while lengths, hex colours and urls use
 * fixed patterns. CombineExclusiveOr joins two parsers that must share an HtmlName.
 */
using System;
using System.Text;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.CssModel.Parsers;

namespace DhtmlEditor.CssEditor.Parsers
{
	/// <summary>
	/// Summary description for ParserUtils.
	/// </summary>
	public class ParserUtils
	{
		public static readonly char[] WhiteSpaces = new char[] {' ', (char)0x00A0};
		public static string EmptyValue = "<empty>";

		public ParserUtils()
		{
		}
		
		public static IParser Create(string htmlName, IStandartValueCollection values)
		{
			StringBuilder pattern = new StringBuilder();
			
			foreach(string value in values)
			{
				if (pattern.Length > 0)
				{
					pattern.Append("|");
				}
				// Empty values add no text, and only hyphens are escaped. Example: none and
				// x-large give ^(none|x\-large)$.
				if (value.Length>0)
				{
					pattern.Append(value.Replace("-","\\-"));
				}
			}
			
			if (pattern.Length > 0)
			{
				return new RegexParser(htmlName, String.Format("^({0})$", pattern));
			}
			else
			{
				// With no non-empty values the parser matches nothing.
				return new NullParser(htmlName);
			}
		}

		public static IParser CreateHexColorParser(string htmlName)
		{
			return new RegexParser(htmlName,"^(\\#([0-9]|[a-f]){1,6})$");
		}

		public static IParser CreateLengthParser(string htmlName)
		{
			// Example: 12px, 50%, -3 and 1.5em match, but 1.5 with no unit does not. With no
			// IgnoreCase option, 12PX fails too.
			return new RegexParser(htmlName,@"^(([+-]?[0-9]+(\.[0-9]+)?(em|ex|in|cm|mm|pt|pc){1})|([+-]?[0-9]+((\.[0-9]+)?(%|px))?))$");
		}

		public static IParser CombineExclusiveOr(IParser first, IParser second)
		{
			IParser result = new ExcusiveOrParser(new ParserCollection(first, second));
			if (result.HtmlName == null)
			{
				throw new InvalidOperationException("IParser html name is null");
			}
			return result;
		}
		
		public static string NormalizeString(string value)
		{
			if (StringUtils.IsEmpty(value))
			{
				return String.Empty;
			}
			StringBuilder result = new StringBuilder();
			// Lowercases, splits on space and no-break space, and rejoins with single spaces.
			// Example: Red, a no-break space and Blue becomes red blue. A leading separator is
			// dropped.
			string[] subStrings = value.ToLower().Split(ParserUtils.WhiteSpaces);
			foreach(string subString in subStrings)
			{
				if (result.Length > 0)
				{
					result.Append(" ");
		 		}
				result.Append(subString);
			}
			return result.ToString();
		}
		public static IParser CreateUrlParser(string htmlName)
		{
			return new RegexParser(htmlName,@"^(url\([^\)]*\))$");
		}
	}
}
