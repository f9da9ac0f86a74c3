/*
 * Declares colour and style scheme contracts: named colour schemas, conversion of values to CSS
 * text, property-descriptor creation, an editor bound to a Scheme, and flags for property tabs. A
 * scheme can be reset, shifted by a hue difference and rendered to CSS.
 */
using System;
using System.ComponentModel;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
	public enum ColourSchemaNames
	{
		Normal		= 0,
		Christmas	= 1,
		Sales		= 2,
		Custom		= 3
	}

	public interface ICssAttributeConverter
	{
		string Convert( object value );
	}

	public interface IPropertyDescriptorFactory
	{
		PropertyDescriptorCollection CreatePropertyDescriptors( object component, Attribute[] attributes );
	}

	public interface IScheme : IDisposable
	{
		void					Reset();
		void					Adjust( int hueDifference );
		SchemeItemCollection	Items		{ get; set; }
		string					GenerateCss();
		/// <summary>
		/// Overload of GenerateCss that takes a base folder in addition to the parameterless form.
		/// </summary>
		string					GenerateCss( string baseFolder );
	}

	public interface ISchemeEditor
	{
		Scheme Scheme { get; set; }
	}

	/// <summary>
	/// The values are powers of two so they combine. For example, System | String is 3 and Typified
	/// adds 4, while Nothing (0) means no tab.
	/// </summary>
	[Flags]
	public enum PropertyTabTypes
	{
		Nothing		= 0,
		System		= 1,
		String		= 2,
		Typified	= 4
	}
}
