/*
 * Declares the contracts of the CSS object model. These cover attributes with typed values,
 * defaults and conversions, and their indexed collections. They also cover the information objects
 * that create attributes for a style, the parsers that read space-separated values, and the error
 * sink used while parsing. Css implements IConvertErrors and records notifications as text. String
 * value collections map HTML attribute names to raw strings and are assembled through a builder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

using ZalmeLin.Framework.Relations;

namespace ZalmeLin.TemplateManagement.CssModel
{
	/// <summary>
	/// There are two event signatures: one carries value-changed arguments and one carries
	/// attribute-value arguments. ICssAttributeCollection raises the second as
	/// AttributeValueChanged.
	/// </summary>
	public delegate void CssAttributeValueChangedEventHandler( object sender, CssAttributeValueChangedEventArgs e );
	public delegate void CssAttributeValueEventHandler( object sender, CssAttributeValueEventArgs e );


	public interface ICssAttribute
	{
		event EventHandler      ValueChanged;
		/// <summary>
		/// Initalize receives the owning CssStyle and the information describing the attribute.
		/// ICssAttributeInformation.Create takes the same style type.
		/// </summary>
		void Initalize			(CssStyle cssStyleOwner, ZalmeLin.TemplateManagement.CssModel.ICssAttributeInformation cssAttributeInformation);
		CssValue       Value		{ get; set; }
		CssValue       DefaultValue	{ get; }
		CssValue       EmptyValue	{ get; }
		string         HtmlName { get; }
		string         DisplayName { get; }
		string         Category { get; }
		
		void           ResetValue();
		ZalmeLin.TemplateManagement.CssModel.IStandartValueCollection StandartValues { get; }

		/// <summary>
		/// CreatePropertyDescriptors and the CanConvertFrom, ConvertFrom, CanConvertTo and
		/// ConvertTo members follow the System.ComponentModel TypeConverter pattern, with CssValue
		/// as the converted type.
		/// </summary>
		PropertyDescriptorCollection CreatePropertyDescriptors();
		CssValue       ConvertFrom(object value);
		bool           CanConvertFrom(Type sourceType);
		bool           CanConvertTo(Type destinationType);
		object         ConvertTo(CssValue value, Type destinationType);

		
		string         ScriptingName { get; }
		string         CssText		{ get; }
		ZalmeLin.TemplateManagement.CssModel.IParser	Parser { get; }
		/// <summary>
		/// ProcessValue takes an IStringValueCollection, the name-to-string map declared below.
		/// </summary>
		void ProcessValue( ZalmeLin.TemplateManagement.CssModel.IStringValueCollection compositeValue );
	}

	public interface ICssAttributeCollection : System.Collections.IEnumerable
	{
		event CssAttributeValueEventHandler AttributeValueChanged;
		
		void			Add(ZalmeLin.TemplateManagement.CssModel.ICssAttribute cssAttirbute);
		ZalmeLin.TemplateManagement.CssModel.ICssAttribute	this[int index]		{ get; }
		/// <summary>
		/// Attributes can be reached by position or by HTML name, and Find also takes an HTML name.
		/// </summary>
		ZalmeLin.TemplateManagement.CssModel.ICssAttribute	this[string htmlName]	{ get; }
		ZalmeLin.TemplateManagement.CssModel.ICssAttribute	Find(string htmlName);

		PropertyDescriptorCollection CreatePropertyDesriptors();

		int				Count				{ get; }
		/// <summary>
		/// Values can be replaced as a whole IStringValueCollection, and Parsers gives the
		/// collection's parsers.
		/// </summary>
		ZalmeLin.TemplateManagement.CssModel.IStringValueCollection	Values				{ get; set; }
		ZalmeLin.TemplateManagement.CssModel.IParserCollection Parsers			{ get; }

		int				IndexOf				(ZalmeLin.TemplateManagement.CssModel.ICssAttribute attribute);

		string CssText			{ get; }
	}

	public interface ICssAttributeInformation : ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable
    {
		bool		Root				{ get; }
		ZalmeLin.TemplateManagement.CssModel.ICssAttribute Create				(  ZalmeLin.TemplateManagement.CssModel.CssStyle cssStyleOwner);
		string		HtmlName			{ get; }
		string		Category			{ get; }
		string		ScriptingName		{ get; }
		/// <summary>
		/// StandartValues and ChildrenAttributeNames carry PartOfCompositeEntity, as the child
		/// collections of pages and content blocks do.
		/// </summary>
		[PartOfCompositeEntity()]
		ZalmeLin.TemplateManagement.CssModel.IStandartValueCollection StandartValues { get; }
		[PartOfCompositeEntity()]
		ZalmeLin.TemplateManagement.CssModel.Factory.StringCollection ChildrenAttributeNames { get; }
	}

	public interface IConvertErrors
	{
		/// <summary>
		/// Css appends a text entry for each notification except NotifyUnparsedValues, which it
		/// ignores. NotifyEmptyRuleText receives the whole split rules array, not just one rule.
		/// </summary>
		void NotifyUnparsedValues( ZalmeLin.TemplateManagement.CssModel.ICssAttribute attribute, SpaceSeparatedValues unparsedValues );
		void NotifyEmptySelector( string ruleText );
		void NotifyEmptyRuleAttributes( string ruleText );
		void NotifyInvalidAttributeString( string ruleText );
		void NotifyEmptyAttributeName( string ruleText );
		void NotifyException( Exception ex );
		void NotifyEmptyRulesArray( string cssText );
		void NotifyEmptyRuleText( string[] rules );
	}

	public interface IParser
	{
		/// <summary>
		/// A parser reads SpaceSeparatedValues and answers with a ParseResult. IParserCollection
		/// lets parsers be reached by position or by HTML name.
		/// </summary>
		ParseResult	Parse( SpaceSeparatedValues spaceSeparatedValues );
		string		HtmlName			{ get; }
	}

	public interface IParserCollection : System.Collections.IEnumerable
	{
		ZalmeLin.TemplateManagement.CssModel.IParser	this[int index]		{ get; }
		ZalmeLin.TemplateManagement.CssModel.IParser	this[string htmlName]	{ get; }
		int				IndexOf				(ZalmeLin.TemplateManagement.CssModel.IParser parser);
		int				Count				{ get; }
	}

	public interface IStandartValueCollection : ZalmeLin.Framework.EntityFlow.IListEntityObject, ZalmeLin.Framework.EntityFlow.IEntityObject, System.ICloneable, System.Collections.IEnumerable
	{
		/// <summary>
		/// Default is a string, and Contains tests a string value. CreateCopy returns a plain
		/// IList.
		/// </summary>
		string		Default				{ get; }
		bool		Contains			( string value );
		IList		CreateCopy();
	}

	public interface IStringValueCollection
	{
		string		this[string htmlName]	{ get; }
		/// <summary>
		/// Besides lookup by HTML name, the collection exposes SingleValue, its HTML names and a
		/// count.
		/// </summary>
		string		SingleValue			{ get; }
		ICollection	HtmlNames			{ get; }
		int			Count				{ get; }
		bool		Contains			( string htmlName );
	}

	public interface IStringValueCollectionBuilder
	{
		/// <summary>
		/// Reset, Add with an HTML name and a value, and Result are the builder's only members.
		/// </summary>
		ZalmeLin.TemplateManagement.CssModel.IStringValueCollection Result { get; }
		void		Reset();
		void		Add					( string htmlName, string value );
	}
}
