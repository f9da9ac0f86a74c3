/*
 * A typed wrapper over AbstractEntityCollection for SchemeItemAttribute objects. It offers lookup
 * by position or by name and writes every attribute to XML in order.
 */
using System;
using System.Xml;
using ZalmeLin.Framework;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
	/// <summary>
	/// Summary description for SchemeItemAttributeCollection.
	/// </summary>
	public class SchemeItemAttributeCollection : AbstractEntityCollection
	{
		public SchemeItemAttributeCollection()
		{
		}

		public virtual SchemeItemAttribute this[int index]
		{
			get
			{
				return (SchemeItemAttribute) base[index];
			}
			set
			{
				base[index] = value;
			}
		}
		
		public virtual SchemeItemAttribute this[String name]
		{
			get
			{
				return (SchemeItemAttribute) base[name];
			}
			set
			{
				base[name] = value;
			}
		}
		
		/// <summary>
		/// Linear, case-sensitive search by Name that returns the first match, or -1 when no
		/// attribute has that name.
		/// </summary>
		protected override int IndexOfEntity(string name)
        {
        	for( int i = 0; i < itemCollection.Count; i++ )
			{
				SchemeItemAttribute obj = (SchemeItemAttribute) itemCollection[i];
				if (obj.Name.Equals(name))
				{
					return i;
				}
			}
			return -1;
        }
	    
	    public void GenerateCssData(XmlElement parent)
        {
            // Each attribute appends its own element to the same parent, so the XML keeps the
            // collection's order.
            for( int i = 0; i < Count; i++)
            {
                SchemeItemAttribute att = this[i];
                att.GenerateCssData(parent);
            }    
        }
	}
}
