namespace ZalmeLin.TemplateManagement.CssModel.Parsers
{
	/// <summary>
	/// Summary description for NullPerser.
	/// Nullperser - парсер, всегда возвращающий нулевое значение
	/// </summary>
	public class NullParser:IParser
	{
		private string htmlName;
		public NullParser(string htmlName)
		{
			this.htmlName = htmlName;
		}

		#region IParser Members

		public ParseResult Parse(SpaceSeparatedValues spaceSeparatedValues)
		{
			return ParseResult.CreateNotFound(spaceSeparatedValues);
		}

		public string HtmlName
		{
			get{ return htmlName; }
		}

		#endregion
	}
}
