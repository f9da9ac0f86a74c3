/*
 * Base for one CSS attribute bound to a style. It holds the attribute's current CssValue and
 * converts between text, a typed design value and an empty marker. Initalize must run first: it
 * builds the parser, then the default value and then the empty value, in that order, because
 * creating the default parses text through the parser. Setting Value raises ValueChanged only when
 * the new value differs from the old one, and ConvertFrom memoises its conversions per input.
 * Subclasses supply the design type, the parser and the two conversion steps.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using DhtmlEditor.CssEditor.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes
{
	public abstract class AbstractCssAttribute : ICssAttribute
	{
		public event EventHandler ValueChanged;
		private ICssAttributeInformation cssAttributeInformation;
		/// <summary>
		/// The order matters because Create needs the parser. The debugger break fires if the
		/// standard default string does not come back as a value flagged as default.
		/// </summary>
		public void Initalize(CssStyle cssStyleOwner, ICssAttributeInformation cssAttributeInformation)
		{
			this.cssStyleOwner = cssStyleOwner;
			this.cssAttributeInformation = cssAttributeInformation;
			parser = CreateParser();
			defaultValue = Create(StandartValues.Default);
			if(!defaultValue.IsDefault) System.Diagnostics.Debugger.Break();
			emptyValue = CssEmptyValue.GetEmptyValue(HtmlName);
			AfterInitialized();
		}
		protected ICssAttributeInformation CssAttributeInformation
		{
			get{return cssAttributeInformation;}
		}
		#region Create value
		/// <summary>
		/// Text path: the string is split into space-separated values, the subclass parses them
		/// into a design value, and the CssValue is built from that design value.
		/// </summary>
		private CssValue Create(string stringValue)
		{
			return Create(ConvertSpaceSeparatedValuesToDesingValue(SpaceSeparatedValues.Create(stringValue)));
		}
		private CssValue Create(object designValue)
		{
			string stringValue = ConvertDesignValueToStringValue(designValue);
			// The value is flagged as default when its regenerated text equals the standard
			// default string.
			return new CssValue(stringValue,designValue, DesignType,stringValue == StandartValues.Default );
		}
		public abstract void ProcessValue(IStringValueCollection compositeValue);
		protected abstract string ConvertDesignValueToStringValue(object designValue);
		protected abstract object ConvertSpaceSeparatedValuesToDesingValue(SpaceSeparatedValues spaceSeparatedValues);
		
		#endregion

		#region Value
		protected virtual void AfterInitialized()
		{
		}
		private CssValue value=null;
		public CssValue Value
		{
			get{ return value; }
			// Null resets the value to DefaultValue; the same reference or an Equals match is
			// ignored, so OnValueChanged runs only on a real change.
			set
			{
				if(value == null)
				{
					ResetValue();
					return;
				}
				else if(this.value == value)
				{ 
					return;
				}
				else if(this.value != null && this.value.Equals(value))
				{
					return;
				}
				this.value = value;
				OnValueChanged(EventArgs.Empty);
			}
		}
		protected virtual void OnValueChanged(EventArgs e)
		{
			if(ValueChanged != null) ValueChanged(this, EventArgs.Empty);
		}
		private CssValue defaultValue=null;
		public CssValue DefaultValue
		{
			get { return defaultValue; }
		}
		#endregion
		public string HtmlName
		{
			get { return cssAttributeInformation.HtmlName; }
		}
		public override string ToString()
		{
			return value.ToString();
		}
		public string DisplayName
		{
			get{ return cssAttributeInformation.HtmlName; }
		}
		public string Category
		{
			get{ return cssAttributeInformation.Category; }
		}

		private CssStyle cssStyleOwner;
		public CssStyle CssStyleOwner
		{
			get { return cssStyleOwner; }
		}
		public void ResetValue()
		{
			Value = DefaultValue;
		}

		#region Values
		public IStandartValueCollection StandartValues
		{
			get { return cssAttributeInformation.StandartValues; }
		} 
		#endregion

		#region ConvertFrom
		public CssValue ConvertFrom(object value)
		{
			if(value == null) return DefaultValue;
			// Results are cached per input, and a cache hit skips parsing.
			CssValue convertedValue = (CssValue)converFromCash[value];
			if(convertedValue != null) return convertedValue;

			Type valueType = value.GetType();
			if(valueType == typeof(string))
			{
				string stringValue = (string)value;
				// Empty text and the empty marker's text both return the default value and are not
				// stored in the cache.
				if(stringValue == string.Empty || stringValue == emptyValue.ToString()) return defaultValue;
				convertedValue = Create(stringValue);
			}
			else if(DesignType.IsAssignableFrom(valueType))
			{
				convertedValue = Create(value);
			}
			else if(valueType == emptyValue.DesignType)
			{
				convertedValue = emptyValue;
			}
			else throw new NotImplementedException(string.Format("Convert from {0} is not implemented", valueType));
			converFromCash[value] = convertedValue;
			return convertedValue;
		}
		private CssValue emptyValue=null;
		public CssValue EmptyValue
		{
			get{ return emptyValue; }
		}

		public bool CanConvertFrom(Type sourceType)
		{
			return DesignType.IsAssignableFrom(sourceType) || sourceType == typeof(string) || sourceType == emptyValue.DesignType;
		}
		#endregion

		#region ConvertTo
		public bool CanConvertTo(Type destinationType)
		{
			return  destinationType == DesignType
				|| destinationType == typeof(string)
				|| destinationType == emptyValue.DesignType;

		}
		/// <summary>
		/// An unsupported destination type throws; the empty-marker type returns this attribute's
		/// own empty value, not the argument.
		/// </summary>
		public object ConvertTo(CssValue value, Type destinationType)
		{
			if(destinationType == typeof(string))
			{
				return value.ToString();
			}
			else if(destinationType == DesignType)
			{
				return value.DesignValue;
			}
			else if(destinationType == emptyValue.DesignType)
			{
				return emptyValue;
			}
			else throw new NotImplementedException(string.Format("Convert to {0} is not implemented", destinationType));

		}
		#endregion

		private IParser parser=null;
		/// <summary>
		/// Throws until Initalize has created a parser, or when a subclass's CreateParser returned
		/// null.
		/// </summary>
		public IParser Parser
		{
			get { 
				if(parser == null) throw new ZalmeLin.Framework.NotYetImplementedException(GetType().FullName);
				return parser; }
		}
		/// <summary>
		/// The errors come from the ambient parsing scope, not from this attribute.
		/// </summary>
		public IConvertErrors ConvertErrors
		{
			get{ return ParsingScope.CurrentConverterErrors;}
		}
		public string ScriptingName
		{
			get { return cssAttributeInformation.ScriptingName; }
		}

		protected abstract Type DesignType {get;}
		protected abstract IParser CreateParser();
		public abstract PropertyDescriptorCollection CreatePropertyDescriptors();

		private ZalmeLin.Framework.CommonUtils.Cash.ObjectCash converFromCash = new ZalmeLin.Framework.CommonUtils.Cash.ObjectCash();
		public virtual string CssText
		{
			get{ return string.Format("{0}:{1};\r\n", HtmlName, Value.ToString());}
		}
	}
}
