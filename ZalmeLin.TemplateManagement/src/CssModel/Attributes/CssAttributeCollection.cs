/*
 * Holds one style's CSS attributes in insertion order. A name index covers the top-level
 * attributes, and a separate list of composites lets Find reach their children. Add hooks each
 * attribute's ValueChanged, and the collection re-raises it as AttributeValueChanged carrying that
 * attribute. Values and Parsers build fresh snapshots from the list on every read. ToString and
 * CssText render the list as declarations, and CssText also chooses between the border shorthand
 * and its sides.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Text;
using ZalmeLin.Framework.CommonUtils;
using DhtmlEditor.CssEditor.Parsers;

namespace ZalmeLin.TemplateManagement.CssModel.Attributes
{
	/// <summary>
	/// Коллекция атрибутов css
	/// </summary>
	public class CssAttributeCollection : ICssAttributeCollection
	{
		private IDictionary htmlNameToAttribute = new Hashtable();
		private ArrayList attributes = new ArrayList();
		/// <summary>
		/// Subset of attributes that are composites; Find descends only into these.
		/// </summary>
		private ArrayList compositeAttributes = new ArrayList();

		public event CssAttributeValueEventHandler AttributeValueChanged;

		public CssAttributeCollection()
		{
		}
		
		public void Add(ICssAttribute cssAttribute)
		{
			attributes.Add(cssAttribute);
			if (cssAttribute is AbstractCompositeCssAttribute)
			{
				compositeAttributes.Add(cssAttribute);
			}
			// A duplicate HtmlName makes Hashtable.Add throw ArgumentException.
			htmlNameToAttribute.Add(cssAttribute.HtmlName, cssAttribute);
			cssAttribute.ValueChanged+=new EventHandler(cssAttribute_ValueChanged);
		}

		public ICssAttribute this[int index]
		{
			get
			{
				return (ICssAttribute)attributes[index];
			}
		}

		public ICssAttribute this[string htmlName]
		{
			get
			{
				ICssAttribute result = Find(htmlName);
				if (result == null)
				{
					throw new ArgumentOutOfRangeException("htmlName", htmlName);
				}
				return result;
			}
		}


		/// <summary>
		/// Looks up top-level names first, then asks each composite's Children in the order they
		/// were added. The first hit wins, and null means no match. The string indexer above turns
		/// that null into ArgumentOutOfRangeException.
		/// </summary>
		public ICssAttribute Find(string htmlName)
		{
			ICssAttribute result = (ICssAttribute)htmlNameToAttribute[htmlName];
			if (result == null)
			{
				foreach(AbstractCompositeCssAttribute cca in compositeAttributes)
				{
					result = cca.Children.Find(htmlName);
					if (result != null)
					{
						break;
					}
				}
			}
			return result;
		}


		/// <summary>
		/// Descriptors cover only top-level attributes, in insertion order; children of composites
		/// get none here.
		/// </summary>
		public PropertyDescriptorCollection CreatePropertyDesriptors()
		{
			PropertyDescriptor[] descriptors = new PropertyDescriptor[attributes.Count];
			for (int i=0; i<attributes.Count; i++)
			{
				descriptors[i] = new CssAttributeDescriptor(this[i]);
			}
			return new PropertyDescriptorCollection(descriptors);
		}

		public int Count
		{
			get { return attributes.Count; }
		}

		public IEnumerator GetEnumerator()
		{
				return attributes.GetEnumerator();
		}

		private void cssAttribute_ValueChanged(object sender, EventArgs e)
		{
			if (AttributeValueChanged != null)
			{
				AttributeValueChanged(this, new CssAttributeValueEventArgs((ICssAttribute)sender));
			}
		}

		public IStringValueCollection Values
		{
			get
			{
				StringValueCollectionBuilder result = new StringValueCollectionBuilder();
				foreach(ICssAttribute a in attributes)
				{
					result.Add(a.HtmlName, a.Value.ToString());
				}
				return result.Result;
			}
			set
			{
				// A null value is treated as an empty collection, and each attribute picks its own
				// entries out of the whole collection.
				if (value == null)
				{
					value = StringValueCollectionBuilder.Empty;
				}
				foreach(ICssAttribute a in attributes)
				{
					a.ProcessValue(value);
				}
			}
		}
		
		public IParserCollection Parsers
		{
			get
			{
				ParserCollection result = new ParserCollection();
				foreach(ICssAttribute a in attributes)
				{
					result.Add(a.Parser);
				}
				return result;
			}
		}
		
		public override string ToString()
		{
			StringValueCollectionBuilder builder = new StringValueCollectionBuilder();
			foreach(ICssAttribute a in this.attributes)
			{
				CssValue value = a.Value;
				// An attribute whose value renders as empty is written with its EmptyValue
				// instead.
				if ( StringUtils.IsEmpty( value.ToString() ) )
				{
					value = a.EmptyValue;
				}
				builder.Add(a.HtmlName, value.ToString()); 
			}
			return builder.Result.ToString();;
		}

		#region ICssAttributeCollection Members

		public int IndexOf(ICssAttribute attribute)
		{
			return attributes.IndexOf(attribute);
		}
		public string CssText
		{
			get
			{
				StringBuilder text = new StringBuilder();
				ArrayList rejected = new ArrayList();
				// When border is reachable, either the shorthand or the four side attributes are
				// emitted, not both. If width, style or color holds an empty part, the shorthand
				// is dropped; otherwise the sides are. Those three names must exist, or the
				// indexer throws.
				if (this.Find("border")!=null)
				{
					if (EmptyValueFilter.HasEmptyValues(this["border-width"].Value) ||
						EmptyValueFilter.HasEmptyValues(this["border-style"].Value) ||
						EmptyValueFilter.HasEmptyValues(this["border-color"].Value))
					{
						rejected.Add("border");
					}
					else
					{
						rejected.Add("border-top");
						rejected.Add("border-right");
						rejected.Add("border-bottom");
						rejected.Add("border-left");
					}
				}
				// Every member must be an AbstractCssAttribute for this cast in foreach to
				// succeed.
				foreach(AbstractCssAttribute attr in this)
				{
					if (rejected.Contains(attr.HtmlName) || attr.Value.IsDefault || attr.Value==attr.EmptyValue)
					{
						 continue;
					}
					// A value with empty parts is written through the attribute's children
					// instead, so such an attribute must be a composite.
					if (EmptyValueFilter.HasEmptyValues(attr.Value))
					{
						text.Append(((AbstractCompositeCssAttribute)attr).Children.CssText);
					}
					else
					{
						text.Append("\t");
						text.Append(attr.HtmlName);
						text.Append(": ");
						text.Append(attr.Value);
						text.Append(";");
						text.Append(Environment.NewLine);
					}
				}
				return text.ToString();
			}
		}
		#endregion
	}
}
