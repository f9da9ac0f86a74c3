/*
 * Serves as the TypeConverter for a single CSS attribute, routing every check and conversion
 * through that attribute. Inputs become a CssValue via the attribute's ConvertFrom, and the grid
 * receives either the design value or a display value with placeholders masked by
 * EmptyValueFilter. Standard-value lists and expandable sub-properties also come from the
 * attribute. Conversion errors are handed to ExceptionHandler and rethrown.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssAttributeTypeConverter : TypeConverter
	{
		ICssAttribute cssAttributeOwner;
		PropertyDescriptorCollection propertyDescriptors;
        
		public CssAttributeTypeConverter(ICssAttribute cssAttributeOwner)
		{
			this.cssAttributeOwner=cssAttributeOwner;
			// Built once here and returned unchanged by GetProperties, whatever context, value or
			// filter is passed.
			propertyDescriptors=cssAttributeOwner.CreatePropertyDescriptors();
		}

	    #region Type Converter
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return cssAttributeOwner.CanConvertFrom(sourceType);
		}   

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{  
			return cssAttributeOwner.CanConvertTo(destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			try
			{
				CssValue cssValue=cssAttributeOwner.ConvertFrom(value);
				return cssValue.DesignValue;
			}
			catch( Exception exception ) 
			{
				ExceptionHandler.HandleException(this,exception);
				throw;
			}
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			try
			{		
				// The incoming value is first normalised through ConvertFrom, so ConvertTo accepts
				// anything the attribute can parse; a result containing '<' is then shown as
				// "<...>".
				CssValue cssValue=cssAttributeOwner.ConvertFrom(value);
				object destinationValue=cssAttributeOwner.ConvertTo(cssValue,destinationType);
				return EmptyValueFilter.ToDisplay(destinationValue);
			}
			catch( Exception exception ) 
			{
				ExceptionHandler.HandleException(this,exception);
				throw;
			}
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
		{
			return new TypeConverter.StandardValuesCollection(StandartValues.CreateCopy()); 
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{
			// A single entry does not enable the drop-down; at least two are needed.
			return StandartValues.Count>1;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) 
		{
			return propertyDescriptors;
		}

		/// <summary>
		/// overrides TypeConverter.GetPropertiesSupported so that the PropertyGrid
		/// will know to call convertTo to display the expandable 'dot' (...) in the PropertyGrid
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
		{
			// An empty descriptor collection leaves the property unexpandable.
			return propertyDescriptors.Count>0;
		}
	  
		#endregion	 

		private IStandartValueCollection StandartValues 
		{
			get { return cssAttributeOwner.StandartValues; }
		}
	}
}
