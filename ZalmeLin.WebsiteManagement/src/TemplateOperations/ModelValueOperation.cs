/*
 * An AttributeValueOperations whose per-attribute step hands the attribute to
 * PropertyObjectsStore.SetPropertyForModel, writing the task's values into the CSS model.
 */
using ZalmeLin.TemplateManagement.CssModel;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
    public class ModelValueOperation : AttributeValueOperations
    {
        public ModelValueOperation(CustomizeTemplateStylesTask task):base(task)
        {}

        protected override void ValueOperation(ICssAttribute attribute)
        {
            PropertyObjectsStore.SetPropertyForModel(attribute);
        }
    }
}
