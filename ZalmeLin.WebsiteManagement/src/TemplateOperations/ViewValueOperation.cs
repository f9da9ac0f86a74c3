/*
 * Passes each attribute to the property store's view setter, so the matching handler updates the
 * view.
 */
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.CssModel;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	public class ViewValueOperation : AttributeValueOperations
	{
		public ViewValueOperation(CustomizeTemplateStylesTask task):base(task)
		{
		}

		protected override void ValueOperation(ICssAttribute attribute)
		{
            this.PropertyObjectsStore.SetPropertyForView(attribute);
		}

	}
}
