/*
 * Base for a non-shorthand CSS attribute. It starts at its default value, exposes no child
 * properties and turns parser output into a design value through a subclass hook.
 */
using System;
using System.ComponentModel;
using DhtmlEditor.CssEditor.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes
{
	public abstract class AbstractSingleCssAttribute : AbstractCssAttribute
	{
		protected override void AfterInitialized()
		{
			base.AfterInitialized ();
			Value = DefaultValue;
		}
		public override PropertyDescriptorCollection CreatePropertyDescriptors()
		{
			return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
		}

		protected abstract object ConvertParsedValueToDesign(ParseResult parserResult);

		protected override object ConvertSpaceSeparatedValuesToDesingValue(SpaceSeparatedValues spaceSeparatedValues)
		{
			ParseResult parseResult = Parser.Parse(spaceSeparatedValues);
			return ConvertParsedValueToDesign(parseResult);
		}

		/// <summary>
		/// A name missing from the shorthand's collection becomes empty text, which ConvertFrom
		/// maps back to the default value.
		/// </summary>
		public override void ProcessValue(IStringValueCollection compositeValue)
		{
			string singleValue = compositeValue.Contains(HtmlName) ? compositeValue[HtmlName] : string.Empty;
			Value = ConvertFrom(singleValue);
		}

		public override string CssText
		{
			get{ return string.Format("{0}:{1};\r\n", HtmlName, Value.ToString());}
		}
	}
}
