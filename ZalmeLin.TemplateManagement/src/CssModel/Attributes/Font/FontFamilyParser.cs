/*
 * Consumes the leading tokens that form a comma-separated font family list and stores each
 * accepted token under font-family.
 */
using System;

using DhtmlEditor.CssEditor;
using ZalmeLin.TemplateManagement.CssModel.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes.Font
{
	public class FontFamilyParser : AbstractParser
	{
		public FontFamilyParser()
		{
		}

		public static readonly char[] Comas = new char[]{','};
		public static readonly string ComaString = Comas[0].ToString();
		protected override void PerformParse()
		{
			// An even counter expects a name and an odd counter expects a comma, and a token that
			// breaks this pattern ends the parse. Example: for "Arial," followed by "serif", Arial
			// takes the counter 0 to 1, the empty piece after the comma takes it to 2, and serif
			// takes it to 3. For "Arial" followed by "serif", serif arrives while the counter is
			// odd, so the parse stops.
			int lastComaIndex=0;
			while( ValuesToParse.Count > 0)
			{
				string value = ValuesToParse[0];
				if(ComaString == value)
				{
					if(lastComaIndex%2 == 1) ++lastComaIndex;
					else return;
				}
				else
				{
					string[] valueParts = value.Split(Comas);
					foreach(string currentValue in valueParts)
					{
						if(lastComaIndex%2==1 )
						{
							if(currentValue != string.Empty) return;
						}
						else if(currentValue == string.Empty) return;
						++lastComaIndex;
					}
				}
				AddParsedValue(HtmlName, value);
			}
		}
		public override string HtmlName
		{
			get{ return "font-family"; }
		}

		#region IParser Members

		protected override IStringValueCollectionBuilder CreateResultBuilder()
		{
			return new StringValueCollectionBuilder(false);
		}

		#endregion
	}
}
