/*
 * Copies a font size between a LengthCssAttribute and CustomizeTemplateStylesTask.FontSize as a
 * string. SetPropertyForModel parses the string back through the attribute's ConvertFrom.
 * Attributes of other types are ignored.
 */
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.CssModel.Attributes;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
    public class FontSizeObject : PropertyObject
    {
        public FontSizeObject(CustomizeTemplateStylesTask task)
        {
            Task = task;
        }
        #region IPropertyValue Members

        public override void SetPropertyForView(ICssAttribute attribute)
        {
            if(attribute is LengthCssAttribute )
            {
                // The "as" cast gives null when DesignValue is not a string.
                Task.FontSize = attribute.Value.DesignValue as string;
            }
        }


        public override void SetPropertyForModel(ICssAttribute attribute)
        {
            if (attribute is LengthCssAttribute)
            {
                attribute.Value = attribute.ConvertFrom(Task.FontSize);
            }
        }
        #endregion
    }
}
