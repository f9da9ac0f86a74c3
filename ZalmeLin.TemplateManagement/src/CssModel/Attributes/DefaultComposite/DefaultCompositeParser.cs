/*
 * Runs each child parser in order over the values that are still left. Each success consumes its
 * tokens, so later parsers see only the rest, and the order of the parsers decides which one
 * claims a shared token.
 */
using DhtmlEditor.CssEditor;
using ZalmeLin.TemplateManagement.CssModel.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.DefaultComposite
{
	public class DefaultCompositeParser : AbstractParser
	{
		private IParserCollection parsers;
		private string htmlName;
		public DefaultCompositeParser(string htmlName, IParserCollection parsers)
		{
			this.htmlName = htmlName; 
			this.parsers = parsers;
		}
		#region IParser Members

		protected override void PerformParse()
		{
			foreach(IParser parser in parsers)
			{
				RunAggregateParser(parser);
			}
		}

		protected override IStringValueCollectionBuilder CreateResultBuilder()
		{
			return new StringValueCollectionBuilder();
		}


		public override string HtmlName
		{
			get{ return htmlName;}
		}

		#endregion
	}
}
