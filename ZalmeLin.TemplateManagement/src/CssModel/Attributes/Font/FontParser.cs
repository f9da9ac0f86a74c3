/*
 * Parses the font shorthand by anchoring it on font-size. The constructor splits the child parsers
 * around the font-size child: the earlier children are run one by one by a DefaultCompositeParser,
 * and the later ones by an OrderedCompositeParser. PerformParse looks for font-size first, then
 * parses the text on each side of it with the matching group. Without a font-size, both groups run
 * over the whole value list.
 */
using System;

using DhtmlEditor.CssEditor;
using DhtmlEditor.CssEditor.Parsers;
using ZalmeLin.TemplateManagement.CssModel.Parsers;
using ZalmeLin.TemplateManagement.CssModel.Attributes.DefaultComposite;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.Font
{
	public class FontParser : ZalmeLin.TemplateManagement.CssModel.Parsers.AbstractParser
	{
		private static string FontSizeHtmlName="font-size";
		public FontParser(IParserCollection childrenParsers)
		{
			fontSizeParser = childrenParsers[FontSizeHtmlName];
			int fontSizeIndex = childrenParsers.IndexOf(fontSizeParser);
			ParserCollection beforeFontSizeParsers = new ParserCollection(new IParser[0]);
			for(int index=0;index < fontSizeIndex; ++index)
			{
					beforeFontSizeParsers.Add(childrenParsers[index]);
			}
			// A null name makes RunAggregateParser copy each child entry under that child's own
			// name rather than under one shared name.
			beforeFontSizeParser = new DefaultCompositeParser(null, beforeFontSizeParsers);
			ParserCollection afterFontSizeParsers = new ParserCollection(new IParser[0]);
			for(int index=fontSizeIndex+1; index < childrenParsers.Count; ++index)
			{
				afterFontSizeParsers.Add(childrenParsers[index]);
			}
			afterFontSizeParser = new OrderedCompositeParser(afterFontSizeParsers);
		}

		private IParser fontSizeParser;
		private IParser beforeFontSizeParser;
		private IParser afterFontSizeParser;

		private void ParseBeforeAndAfterFontSize(ParseResult fontSizeParseResult)
		{
			// The values before and after the font-size index go to the earlier and later groups,
			// and the results are added in source order: before, then font-size, then after.
			SpaceSeparatedValues beforeValues = ValuesToParse.Left(fontSizeParseResult.Index);
			SpaceSeparatedValues afterValues = ValuesToParse.Right(fontSizeParseResult.Index+1);
			ParseResult beforeParseResult = beforeFontSizeParser.Parse(beforeValues);
			if(beforeParseResult.HasParsedValues) AddParsedValues(beforeParseResult.ParsedValues);
			AddParsedValues(fontSizeParseResult.ParsedValues);
			ParseResult afterParseResult = afterFontSizeParser.Parse(afterValues);
			if(afterParseResult.HasParsedValues) AddParsedValues(afterParseResult.ParsedValues);
		}
		private void ParseWithoutFontSize()
		{
			RunAggregateParser(beforeFontSizeParser);
			RunAggregateParser(afterFontSizeParser);
		}
		#region IParser Members

		protected override IStringValueCollectionBuilder CreateResultBuilder()
		{
			return new StringValueCollectionBuilder();
		}

		protected override void PerformParse()
		{
			ParseResult fontSizeParseResult = fontSizeParser.Parse(ValuesToParse);
			if(fontSizeParseResult.HasParsedValues)
			{
				ParseBeforeAndAfterFontSize(fontSizeParseResult);
			}
			else 
			{
				ParseWithoutFontSize();
			}
		}

		public override string HtmlName
		{
			get{ return null;}
		}

		#endregion
	}
}
