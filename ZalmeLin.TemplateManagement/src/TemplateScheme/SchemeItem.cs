/*
 * A named entry of a scheme that holds a SchemeItemAttributeCollection. It supplies a display name
 * and writes its attributes as XML for the CSS generation done by Scheme.
 */
using System;
using System.Xml;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{
	/// <summary>
	/// Definition of someItem within a page.
	/// </summary>
	public class SchemeItem : AbstractEntity
	{
		
		#region Instance Variables

	    private String name;
		private string dislpayName;
		private SchemeItemAttributeCollection attributes;

	    private static String AttributesPropertyName = "Attributes";

	    private static readonly String CssClassTagName = "css-class";
        private static readonly String CssClassNameAttributeName = "name";

		#endregion
		
		#region Constructors

	    public SchemeItem()
	    {
	    }

		#endregion
		
		#region Properties
		
	    public String Name
	    {
	        get { return name; }
	        set { name = value; }
	    }

        public SchemeItemAttributeCollection Attributes
	    {
	        get { return attributes;  }
	        set { attributes = value;  }
	    }

	    /// <summary>
	    /// Returns an empty attribute collection as the default for the Attributes property; any
	    /// other name goes to the base.
	    /// </summary>
	    protected override object CreateDefaultValue(String name)
	    {
	        if (name.Equals(AttributesPropertyName))
	        {
	            return new SchemeItemAttributeCollection();
	        }
	        
	        return base.CreateDefaultValue(name);
	    }

	    public string DislpayName
		{
			get
			{
				// Falls back to Name when no display name is set.
				if (!ObjectUtils.IsEmpty(dislpayName))
				{
					return dislpayName;
				}
				return Name;
			}
			set
			{
				dislpayName = value;
			}
		}
	    
		public string CssClassName
	    {
	        get { return Name; }
	    }

	    public void GenerateCssData(XmlElement parent)
        {
            // Produces, for example, a css-class element with name="Header" and one child element
            // per attribute.
            XmlElement item = XmlUtils.CreateElement(parent, CssClassTagName);
            XmlUtils.AddAttributes(item, CssClassNameAttributeName, Name);
            Attributes.GenerateCssData(item);
        }
        
		#endregion
    }
}
