/*
 * Exposes one CSS attribute to a PropertyGrid as a property. Values are read from and written to
 * the wrapped ICssAttribute, never to the component object the grid passes in. Conversion and
 * sub-properties come from a CssAttributeTypeConverter built for the same attribute. Failures in
 * reset and set are passed to ExceptionHandler and then rethrown.
 */
using System;
using System.ComponentModel;
using System.Collections;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.TemplateManagement.CssModel
{

	public class CssAttributeDescriptor : PropertyDescriptor
	{
		ICssAttribute cssAttribute;
		TypeConverter typeConverter;

		private static Attribute[] CreateAttributes(ICssAttribute cssAttribute)
		{
			// RefreshProperties.All makes the grid re-query every property after an edit, and
			// DefaultValue is taken from the attribute's default design value.
			ArrayList attributes=new ArrayList();
			attributes.Add(new RefreshPropertiesAttribute(RefreshProperties.All));
			attributes.Add(new DefaultValueAttribute(cssAttribute.DefaultValue.DesignValue));
			return (Attribute[])attributes.ToArray(typeof(Attribute));
		}
		public CssAttributeDescriptor(ICssAttribute cssAttribute): 
						base(cssAttribute.HtmlName,CreateAttributes(cssAttribute))
		{
			this.cssAttribute=cssAttribute;

			// Each descriptor gets its own converter, which builds the attribute's sub-property
			// descriptors once, at this point.
			typeConverter=new CssAttributeTypeConverter(cssAttribute);
		}

		#region CustomProperty implementation

		public override TypeConverter Converter
		{
			get 
			{
				return typeConverter;
			}
		}

		public override bool CanResetValue(object component)
		{
			return true;
		}


		public override Type ComponentType
		{
			get { return cssAttribute.GetType(); }
		}

		public override string Description
		{
			get { return string.Empty; }
		}

		public override string Category
		{
			get { return cssAttribute.Category; }
		}

		public override string DisplayName
		{
			get { return cssAttribute.DisplayName; }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override void ResetValue(object component)
		{
			try
			{
				cssAttribute.ResetValue();
			}
			catch( Exception exception ) 
			{
				ExceptionHandler.HandleException(this,exception);
				throw;
			}
		}

		public override bool ShouldSerializeValue(object component)
		{
			return !cssAttribute.Value.IsDefault;
		}

		public override object GetValue(object component)
		{
			return cssAttribute.Value.DesignValue;
		}

		public override void SetValue(object component, object value)
		{
			try
			{
				// A value whose text contains '<', such as a "<no-size>" placeholder, is dropped
				// and the attribute keeps its previous value.
				if( EmptyValueFilter.HasEmptyValues(value) )
				{
					return;
				}
				cssAttribute.Value=cssAttribute.ConvertFrom(value);
			}
			catch( Exception exception ) 
			{
				ExceptionHandler.HandleException(this,exception);
				throw;
			}
		}

		public override Type PropertyType
		{
			get { return cssAttribute.Value.DesignType; }
		}

		#endregion
	}
}
