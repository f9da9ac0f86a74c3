/*
 * Maps CSS property names to handler objects, all built around one styles task. It forwards an
 * attribute to the handler that matches its HtmlName, either for the view or for the model.
 */
using System.Collections;

using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.CssModel;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	public class PropertyObjectsStore
	{
		private Hashtable propertyObjects = new Hashtable();

		public PropertyObjectsStore(CustomizeTemplateStylesTask task)
		{
			propertyObjects.Add("font-family", new FontFamilyObject(task));
            // Both "font" and "font-family" get a FontFamilyObject, but each key gets its own
            // instance.
            propertyObjects.Add("font", new FontFamilyObject(task));
			propertyObjects.Add("font-size", new FontSizeObject(task));
			propertyObjects.Add("color", new ColorObject(task));
			propertyObjects.Add("background-color", new BackgroundObject(task));
		}

		public void SetPropertyForView(ICssAttribute attribute)
		{
			// An attribute whose HtmlName has no handler is skipped silently, and the match is
			// case-sensitive.
			if(propertyObjects.ContainsKey(attribute.HtmlName))
			{
				((IPropertyObject)propertyObjects[attribute.HtmlName]).SetPropertyForView(attribute);
			}
		}

		public void SetPropertyForModel(ICssAttribute attribute)
		{
			if(propertyObjects.ContainsKey(attribute.HtmlName))
			{
				((IPropertyObject)propertyObjects[attribute.HtmlName]).SetPropertyForModel(attribute);
			}
		}

	}
}
