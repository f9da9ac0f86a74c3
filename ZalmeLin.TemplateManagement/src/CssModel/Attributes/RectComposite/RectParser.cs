/*
 * Parses a box-side shorthand by applying the first child parser up to four times, stops at the
 * first miss, and collects the results in a RectValueCollectionBuilder.
 */
using System;
using DhtmlEditor.CssEditor;
using ZalmeLin.TemplateManagement.CssModel.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.RectComposite
{
	public class RectParser : AbstractParser
	{
		public RectParser(IParserCollection parsers, string collectionBaseName)
		{
			valueParser = parsers[0];
			this.collectionBaseName = collectionBaseName;
			// The name drops the -{0} placeholder, so margin-{0} becomes margin.
			htmlName = collectionBaseName.Replace("-{0}", string.Empty);
		}

		#region IParser Members

		protected override void PerformParse()
		{
			// Each match consumes its tokens, so every pass sees only what is left.
			for(int count=0;count<4;++count)
			{
				ParseResult parseResult = RunAggregateParser(valueParser);
				if(!parseResult.HasParsedValues) return;
			}
		}
		protected override IStringValueCollectionBuilder CreateResultBuilder()
		{
			return new RectValueCollectionBuilder(collectionBaseName);
		}


		private IParser valueParser;

		private string collectionBaseName;
		private string htmlName;
		public override string HtmlName
		{
			get{ return htmlName; }
		}

		#endregion
	}
}
