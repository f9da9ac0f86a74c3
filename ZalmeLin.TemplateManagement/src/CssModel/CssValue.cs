/*
 * Bundles an attribute's CSS text with its design-time value, its type and a default flag; the
 * text alone determines identity.
 */
using System;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssValue
	{
		string stringValue;
		object designValue;
		Type designType;

		bool isDefault;

		public CssValue(string stringValue,object designValue,Type designType,bool isDefault)
		{
			this.stringValue=stringValue;
			this.designValue=designValue;
			this.designType=designType;
			this.isDefault=isDefault;
		}

		public object DesignValue
		{
			get { return designValue; }
		}

		public Type DesignType
		{
			get { return designType; }
		}

		public override bool Equals(object obj)
		{
			if( !(obj is CssValue) )
			{
				return false;
			}
			CssValue other=(CssValue)obj;
			// Only the text is compared, so two values with the same text but different design
			// values or default flags are equal.
			return stringValue==other.stringValue;
		}

		public override int GetHashCode()
		{
			// Hashing the same text keeps hash codes consistent with Equals.
			return stringValue.GetHashCode();
		}

		/// <summary>
		/// Gets value indicating that current value does not differ from
		/// db value. 
		/// </summary>
		public bool IsDefault
		{
			get { return isDefault; }
		}

		public override string ToString()
		{
			return stringValue;
		}
	}
}
