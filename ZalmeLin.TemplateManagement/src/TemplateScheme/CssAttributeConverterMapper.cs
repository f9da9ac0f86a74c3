/*
 * Turns property values into CSS attribute strings. A table maps a value's Type to a converter
 * instance, with Color registered when the mapper is built. A default converter that calls
 * ToString is provided for other types. GetInstance gives one shared mapper, created on first use,
 * while the public constructor can still build separate ones.
 */
using System;
using System.Collections;
using System.Drawing;
using ZalmeLin.Framework;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{	
	public class CssAttributeConverterMapper
	{
		private static CssAttributeConverterMapper singletonInstance = null;
		private ICssAttributeConverter defaultCssAttributeConverter;
		
		public static CssAttributeConverterMapper GetInstance()
		{
			if(singletonInstance == null)
			{
				singletonInstance = new CssAttributeConverterMapper();
			}
			return singletonInstance;
		}
		private Hashtable converters = new Hashtable();
		
		public CssAttributeConverterMapper()
		{
			this.Initialize();
		}

		private void Initialize()
		{
			this.AddConvertor(typeof(Color), typeof(CssColorAttributeConverter));
			DefaultCssAttributeConverter = new CssDefaultTypeAttributeConverter();
		}
		public void AddConvertor(Type type, Type convertorType)
		{
			// The converter type is instantiated once and that instance is shared for every value
			// of the type. Hashtable.Add throws if the type is already registered.
			ICssAttributeConverter convertor = (ICssAttributeConverter)ObjectUtils.CreateInstance(convertorType);
			converters.Add(type, convertor);
		}

		public void RemoveConvertor(Type type)
		{
			converters.Remove(type);
		}

		public ICssAttributeConverter this [Type type]
		{
			get{
				// An unregistered type gives null, since a missing Hashtable key reads as null.
				return ((ICssAttributeConverter)(converters[type]));
			}
		}

		public ICssAttributeConverter DefaultCssAttributeConverter
		{
			get{
				return defaultCssAttributeConverter;
			}

			set{
				defaultCssAttributeConverter = value;
			}
		}	
	}

	public class CssColorAttributeConverter: ICssAttributeConverter
	{
		/// <summary>
		/// Colors known by name, system colors included, come out as their KnownColor name, such as
		/// "Red". Any other color becomes lowercase "#rrggbb" and its alpha is dropped: R=10,
		/// G=200, B=3 gives "#0ac803". A value that is not a Color throws on the cast.
		/// </summary>
		public string Convert(object value)
		{
			Color color = (Color) value;
			if(color.IsKnownColor)
				return color.ToKnownColor().ToString();
			return String.Format("#{0}{1}{2}", this.Format2CharsHexValue(color.R), this.Format2CharsHexValue(color.G), this.Format2CharsHexValue(color.B));
		}

		private string Format2CharsHexValue(int value)
		{
			// Lowercase hex, padded to two characters: 10 becomes "a" and then "0a".
			string result = String.Format("{0:x}", value);
			return (result.Length==1)?"0"+result:result;
		}
	}

	public class CssDefaultTypeAttributeConverter: ICssAttributeConverter
	{
		public string Convert (object value)
		{
			return value.ToString ();
		}
	}
}
