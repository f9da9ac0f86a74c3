/*
 * Moves the font-family value between a CSS attribute and CustomizeTemplateStylesTask.FontFamily.
 * Reading keeps only the first family in the list, without its quotes. Writing puts the task's
 * single family back, quoted. Attributes that are not FontFamilyCssAttribute are left alone.
 */
using System;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.TemplateManagement.CssModel.Attributes.Font;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
    public class FontFamilyObject : PropertyObject
    {
        public FontFamilyObject(CustomizeTemplateStylesTask task)
        {
            Task = task;
        }

        public override void SetPropertyForView(ICssAttribute attribute)
        {
            if (attribute is FontFamilyCssAttribute)
            {
                string value = attribute.Value.DesignValue as string;
                // Example: "'Times New Roman', serif" splits into "'Times New Roman'" and "
                // serif".
                string[] properties = value.Split(',');
                if (properties.Length==0)
                    return; 
                // Double and single quotes are stripped, so "'Times New Roman'" becomes Times New
                // Roman.
                string designValue = properties[0].Replace("\"", "").Replace("'", "");
                Task.FontFamily = designValue;
            }
        }

        public override void SetPropertyForModel(ICssAttribute attribute)
        {
            if (attribute is FontFamilyCssAttribute)
            {
                // Example: a FontFamily of Arial is written as 'Arial', and no fallback families
                // are kept.
                attribute.Value = attribute.ConvertFrom(String.Format("'{0}'", Task.FontFamily));
            }
        }
    }
}
