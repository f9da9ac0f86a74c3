/*
 * Parses a background-position value as an x part followed by a y part, and falls back to a y part
 * alone when no x part is found.
 */
using System;
using DhtmlEditor.CssEditor;
using ZalmeLin.TemplateManagement.CssModel.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.BackgroundPosition
{
	public class BackgroundPositionParser : AbstractParser
	{
		public BackgroundPositionParser(string htmlName, IParser xParser, IParser yParser)
		{
			this.htmlName = htmlName;
			this.xParser = xParser;
			this.yParser = yParser;
		}

		protected override IStringValueCollectionBuilder CreateResultBuilder()
		{
			return new StringValueCollectionBuilder();
		}
		protected override void PerformParse()
		{
			ParseResult xParserResult = RunAggregateParser(xParser);
			if(xParserResult.HasParsedValues)
			{
				ParseResult yParseResult = yParser.Parse(xParserResult.UnparsedValues);
				// The y result is kept only when its index equals the x result's index or is one
				// lower; otherwise only the x entry stays in the result.
				if(yParseResult.HasParsedValues && 
					(
						yParseResult.Index == xParserResult.Index
						|| yParseResult.Index+1 == xParserResult.Index
					))
				{
					AddParsedValues(yParseResult.ParsedValues);
					return;
				}
			}
			else
			{
				RunAggregateParser(yParser);
			}
		}
		public override string HtmlName
		{
			get { return htmlName; }
		}
		private string htmlName;
		private IParser xParser;
		private IParser yParser;
	}
}
