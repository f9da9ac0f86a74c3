/*
 * A property-grid tab whose name and bitmap are set from outside. Its property list comes from an
 * injected descriptor factory.
 */
using System;
using System.Windows.Forms.Design;
using System.Drawing;
using System.ComponentModel;

namespace ZalmeLin.TemplateManagement.TemplateScheme
{	
	public abstract class AbstactPropertyTab : PropertyTab
	{
		private IPropertyDescriptorFactory factory;
		private string tabName;
		private Bitmap bitmap;

		protected AbstactPropertyTab()
		{
		}

		public IPropertyDescriptorFactory Factory
		{
			get{
				return factory;
			}
			set{
				factory = value;
			}
		}

		public void SetTabName(string value)
		{
			tabName = value;
		}

		public void SetBitmap(Bitmap value)
		{
			bitmap = value;
		}

		/// <summary>
		/// Any exception is turned into an empty collection, including the one thrown when no
		/// factory is set, so the grid shows no properties instead of failing.
		/// </summary>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(object component, 
			System.Attribute[] attributes) 
		{
			try{
				return factory.CreatePropertyDescriptors(component,attributes);	
			}catch(Exception){
				return new PropertyDescriptorCollection(new PropertyDescriptor []{});
            }
        }

		public override string TabName
		{
			get{
				return tabName;
			}
		}

		public override System.Drawing.Bitmap Bitmap
		{
			get{
				return bitmap;
			}
		}
	}
}
