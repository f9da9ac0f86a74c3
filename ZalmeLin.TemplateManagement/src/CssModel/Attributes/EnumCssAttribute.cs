/*
 * An attribute whose design value is simply the keyword string, parsed against the attribute's
 * standard values. Subclasses may swap the parser and keep the string design type.
 */
using System;
using DhtmlEditor.CssEditor;
using DhtmlEditor.CssEditor.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes
{
	public class EnumCssAttribute : AbstractSingleCssAttribute
	{
		protected override IParser CreateParser()
		{
			return ParserUtils.Create(HtmlName, StandartValues);
		}

		protected override string ConvertDesignValueToStringValue(object designValue)
		{
			return (string)designValue;
		}
		protected override object ConvertParsedValueToDesign(ParseResult parserResult)
		{
			// When nothing is parsed, the result is the standard default keyword rather than empty
			// text.
			if( parserResult.HasParsedValues) return parserResult.ParsedValues.SingleValue;
			return StandartValues.Default;
		}
		protected override Type DesignType
		{
			get{ return typeof(string);}
		}
		public override string CssText
		{
			get{ return string.Format("{0}:{1};\r\n", HtmlName, Value.ToString());}
		}
	}
}
