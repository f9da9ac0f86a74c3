/*
 * Presents a rule's set of CSS attributes to the component model, so a PropertyGrid lists each
 * attribute as its own property. CssAttributeFactory fills the attribute collection when the style
 * is constructed. Property queries go to that collection, and every other ICustomTypeDescriptor
 * query falls back to TypeDescriptor's reflection-based answer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.TemplateManagement.CssModel.Attributes;
using ZalmeLin.TemplateManagement.CssModel.Factory;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssStyle:ICustomTypeDescriptor
	{
		ICssAttributeCollection attributes=new CssAttributeCollection();
		public CssStyle()
		{
			CssAttributeFactory.Instance.AddRootAttributes(this);
		}

		public ICssAttributeCollection Attributes
		{
			get { return attributes; }
		}
		#region ICustomTypeDescriptor members
		public AttributeCollection GetAttributes() 
		{ 
			// Passing true asks TypeDescriptor to skip custom descriptors, which keeps these calls
			// from coming back into this class.
			return TypeDescriptor.GetAttributes(this, true); 
		}


		public String GetClassName() 
		{ 
			return TypeDescriptor.GetClassName(this, true); 
		}

		public String GetComponentName() 
		{ 
			return TypeDescriptor.GetComponentName(this, true); 
		}

		public TypeConverter GetConverter() 
		{ 
			return TypeDescriptor.GetConverter(this, true); 
		}

		public EventDescriptor GetDefaultEvent() 
		{ 
			return TypeDescriptor.GetDefaultEvent(this, true); 
		}

		public PropertyDescriptor GetDefaultProperty() 
		{ 
			return TypeDescriptor.GetDefaultProperty(this, true); 
		}

		public object GetEditor(Type editorBaseType) 
		{ 
			return TypeDescriptor.GetEditor(this, editorBaseType, true); 
		}

		public EventDescriptorCollection GetEvents() 
		{ 
			return TypeDescriptor.GetEvents(this, true); 
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes) 
		{ 
			return TypeDescriptor.GetEvents(this, attributes, true); 
		}
		
		public PropertyDescriptorCollection GetProperties() 
		{ 
			return GetProperties(new Attribute[]{}); 
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) 
		{ 
			try
			{
				// Any attribute filter passed in is ignored; the collection alone decides which
				// properties appear.
				return this.attributes.CreatePropertyDesriptors();
			}
			catch( Exception exception ) 
			{
				ExceptionHandler.HandleException(this,exception);
				throw;
			}
		}

		public object GetPropertyOwner(PropertyDescriptor pd) 
		{
			// Descriptors read from their own ICssAttribute, so the owner reported here does not
			// affect the values shown.
			return this; 
		}
		#endregion

		public void Parse(string styleText)
		{
		}
	}
}
