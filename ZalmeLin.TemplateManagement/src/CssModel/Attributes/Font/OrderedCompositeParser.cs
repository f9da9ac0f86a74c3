/*
 * Runs the child parsers in their declared order over the remaining values and copies their
 * entries under each child's own name.
 */
using System;
using DhtmlEditor.CssEditor;
using ZalmeLin.TemplateManagement.CssModel.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.Font
{
	public class OrderedCompositeParser : AbstractParser
	{
		private IParserCollection parsers;
		public OrderedCompositeParser(IParserCollection parsers)
		{
			this.parsers = parsers;
		}
		#region IParser Members

		protected override void PerformParse()
		{
			foreach(IParser parser in parsers)
			{
				ParseResult parseResult = RunAggregateParser(parser);
				// Stops after the first child that matches somewhere other than the first
				// remaining position, so the later children do not run.
				if(parseResult.HasParsedValues && parseResult.Index != 0) break;
			}
		}

		public override string HtmlName
		{
			get{ return null;}
		}


		protected override IStringValueCollectionBuilder CreateResultBuilder()
		{
			return new StringValueCollectionBuilder(false);
		}
		#endregion
	}
}
