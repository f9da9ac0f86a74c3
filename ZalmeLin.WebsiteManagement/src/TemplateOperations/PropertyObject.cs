/*
 * Base for objects that copy one style property between the CustomizeTemplateStylesTask and a CSS
 * attribute. SetPropertyForView fills the task from the attribute, and SetPropertyForModel fills
 * the attribute from the task. Derived classes must set Task before either call is made.
 */
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.CssModel.Attributes;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
    public abstract class PropertyObject : IPropertyObject
    {
        CustomizeTemplateStylesTask task;

        protected PropertyObject()
        {
        }

        public abstract void SetPropertyForView(ZalmeLin.TemplateManagement.CssModel.ICssAttribute attribute);
        public abstract void SetPropertyForModel(ZalmeLin.TemplateManagement.CssModel.ICssAttribute attribute);

        protected CustomizeTemplateStylesTask Task
        {
            get { return task; }
            set { task = value; }
        }
    }
}
