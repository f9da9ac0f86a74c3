/*
 * Length-valued CSS attribute: its parser accepts either the inherited value set or a length such
 * as 12px, and CssText prints name:value; with CRLF.
 */
using System;
using DhtmlEditor.CssEditor.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes
{
	/// <summary>
	/// Summary description for LengthCssAttribute.
	/// </summary>
	public class LengthCssAttribute: EnumCssAttribute
	{
		protected override IParser CreateParser()
		{
			IParser parser = base.CreateParser();
			return ParserUtils.CombineExclusiveOr(parser, ParserUtils.CreateLengthParser(HtmlName));
		}
		
		public override string CssText
		{
			get
			{
				return String.Format("{0}:{1};\r\n", this.HtmlName, this.Value);
			}
		}
	}
}
