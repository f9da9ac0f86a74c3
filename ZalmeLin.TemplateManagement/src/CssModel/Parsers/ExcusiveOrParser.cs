/*
 * Runs several parsers over the same values and keeps the single best result, exposing a shared
 * HtmlName when all parsers agree on one.
 */
using System;

namespace ZalmeLin.TemplateManagement.CssModel.Parsers
{
	/// <summary>
	/// Summary description for ExcusiveOrParser.
	/// </summary>
	public class ExcusiveOrParser:IParser
	{
		private IParserCollection parsers;
		private string htmlName;
		public ExcusiveOrParser(IParserCollection parsers)
		{
			this.parsers = parsers;
			htmlName = null;
			//Если все парсеры имеют один html name - используем его, иначе null
			foreach(IParser p in this.parsers)
			{
				if( p.HtmlName!=null && (htmlName == null || htmlName == p.HtmlName) )
				{
					htmlName = p.HtmlName;
				}
				else
				{
					htmlName = null;
					break;
				}
			}
		}
		
		public ParseResult Parse(SpaceSeparatedValues spaceSeparatedValues)
		{
			ParseResult notFound = ParseResult.CreateNotFound(spaceSeparatedValues);
			ParseResult result = notFound;
			foreach(IParser p in parsers)
			{
				ParseResult r = p.Parse(spaceSeparatedValues);
				if (r.HasParsedValues)
				{
					// The earliest match wins, and on equal Index the earlier parser keeps it.
					// Example: matches at index 2 and 0 yield the one at 0.
					if ( (!result.HasParsedValues) || (result.Index > r.Index) )
					{
						result = r;
					}
				}
			}
			return result;
		}

		public string HtmlName
		{
			get{ return htmlName; }
		}
	}
}
