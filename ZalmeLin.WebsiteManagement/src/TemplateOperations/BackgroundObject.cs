/*
 * Copies a background colour between a CSS attribute and the task's BackgroundColor in either
 * direction. Only ColorCssAttribute instances are handled, and any other attribute passed in is
 * left unchanged. Reading casts the attribute's DesignValue to Color, and writing converts the
 * task's colour with ConvertFrom.
 */
using System.Drawing;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.CssModel.Attributes;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
    public class BackgroundObject : PropertyObject
    {
        public BackgroundObject(CustomizeTemplateStylesTask task)
        {
            Task = task;
        }
        public override void SetPropertyForView(ZalmeLin.TemplateManagement.CssModel.ICssAttribute attribute)
        {
            if (attribute is ColorCssAttribute)
            {
                Task.BackgroundColor = (Color)attribute.Value.DesignValue;
            }
        }
        public override void SetPropertyForModel(ZalmeLin.TemplateManagement.CssModel.ICssAttribute attribute)
        {
            if (attribute is ColorCssAttribute)
            {
                attribute.Value = attribute.ConvertFrom(Task.BackgroundColor);
            }
            
        }
        
    }
}
