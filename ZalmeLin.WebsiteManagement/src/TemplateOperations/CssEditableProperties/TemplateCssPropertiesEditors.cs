/*
 * Exposes four body-style settings of a stylesheet as plain properties: font size, font family,
 * text colour and background colour. Initialize takes the "body" rule and collects its four
 * attributes into a private collection. Initialize must be called before any property is used,
 * because the collection is null until then. Setters convert the incoming value with the
 * attribute's ConvertFrom. A change to any collected attribute raises ValuesChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.TemplateManagement.CssModel.Attributes;
using ZalmeLin.TemplateManagement.CssModel;

namespace ZalmeLin.WebsiteManagement.TemplateOperations.CssEditableProperties
{
    public class TemplateCssPropertiesEditors
    {
        public TemplateCssPropertiesEditors()
        {
        }

        public event EventHandler ValuesChanged;

        /// <summary>
        /// These attribute names double as keys into both the body rule's attributes and the
        /// private collection.
        /// </summary>
        CssRule targetRule;
        string FontSizeAttributeName = "font-size";
        string FontFamilyAttributeName = "font-family";
        
        string ColorAttributeName = "color";
        string BackgroundColorAttributeName = "background-color";

        ICssAttributeCollection editingAttributes = null;

        /// <summary>
        /// Each call builds a fresh collection and subscribes to it, so calling again switches
        /// editing to the new stylesheet's body rule.
        /// </summary>
        public void Initialize(Css css)
        {
            targetRule = css.Rules["body"];

            editingAttributes = new CssAttributeCollection();
            editingAttributes.AttributeValueChanged += new CssAttributeValueEventHandler(editingAttributes_AttributeValueChanged);
            
            AddAttribute(FontSizeAttributeName);
            AddAttribute(FontFamilyAttributeName);
            
            AddAttribute(ColorAttributeName);
            AddAttribute(BackgroundColorAttributeName);
        }

        void AddAttribute(string attributeName)
        {
            editingAttributes.Add(targetRule.Style.Attributes[attributeName]);
        }
        
        void SetValue(string attributeName, object value)
        {
            ICssAttribute attribute = editingAttributes[attributeName];
            // ConvertFrom turns a string or Color into the attribute's own value type before it is
            // assigned, and assigning it is what fires AttributeValueChanged.
            attribute.Value = attribute.ConvertFrom(value);
        }
	
          string GetStringValue(string attributeName)
        {
            return editingAttributes[attributeName].Value.ToString();
        }
	
        Color GetColorValue(string attributeName)
        {
            // The cast assumes the attribute's DesignValue holds a Color. That holds for the
            // colour and background-colour attributes this class registers.
            return (Color)editingAttributes[attributeName].Value.DesignValue;
        }

        public string FontFamily
        {
            get{ return GetStringValue(FontFamilyAttributeName); }
            set{ SetValue(FontFamilyAttributeName, value); }
        }
        
        public Color Color
        {
            get
			{ 
				return GetColorValue(ColorAttributeName); 
			}
            set
			{ 
				SetValue(ColorAttributeName, value); 
			}
        }

        public Color BackgroundColor
        {
            get
			{ 
				return GetColorValue(BackgroundColorAttributeName); 
			}
            set
			{ 
				SetValue(BackgroundColorAttributeName, value); 
			}
        }
        
        public string FontSize
        {
            get{ return GetStringValue(FontSizeAttributeName); }
            set{ SetValue(FontSizeAttributeName, value); }
        }

        /// <summary>
        /// Every attribute change is forwarded as one argument-free ValuesChanged event, so
        /// listeners are not told which property changed.
        /// </summary>
        private void editingAttributes_AttributeValueChanged(
            object sender,
            CssAttributeValueEventArgs e)
        {
            if (ValuesChanged != null)
                ValuesChanged(this, EventArgs.Empty);
        }
    }
}
