/*
 * Treats a color attribute's design value as a System.Drawing.Color, and parses text either as a
 * standard keyword or as a hex color.
 */
using System;
using System.Drawing;
using DhtmlEditor.CssEditor.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes
{
	public class ColorCssAttribute : AbstractSingleCssAttribute
	{
		protected override string ConvertDesignValueToStringValue(object designValue)
		{
			if((Color)designValue == Color.Empty) return string.Empty;
			// The color text is produced with ColorTranslator and then run through the parser
			// again, so the stored string is in the form the parser accepts; if the parser rejects
			// it, the text becomes empty.
			string value = ColorTranslator.ToHtml((Color)designValue);
			ParseResult parseResult =Parser.Parse(SpaceSeparatedValues.Create(value));
			if(parseResult.HasParsedValues) return parseResult.ParsedValues.SingleValue;
			return string.Empty;

		}

		protected override object ConvertParsedValueToDesign(ParseResult parserResult)
		{
			if(!parserResult.HasParsedValues || parserResult.ParsedValues.SingleValue == string.Empty) return Color.Empty;

			try
			{
				// Rebuilding the color from its ARGB integer drops any named-color identity, so
				// two colors with the same components compare equal.
				return Color.FromArgb(ColorTranslator.FromHtml(parserResult.ParsedValues.SingleValue).ToArgb());
			}
			catch(Exception exc)
			{
				Console.Write(exc);
				throw;
			}
		}
		protected override Type DesignType
		{
			get{ return typeof(Color);}
		}
		protected override IParser CreateParser()
		{
			IParser result = ParserUtils.Create(HtmlName, StandartValues);
			result = ParserUtils.CombineExclusiveOr(result,ParserUtils.CreateHexColorParser(HtmlName) );
			return result;
		}
		public override string CssText
		{
			get{ return string.Format("{0}:{1};\r\n", HtmlName, Value.ToString());}
		}
	}
}
