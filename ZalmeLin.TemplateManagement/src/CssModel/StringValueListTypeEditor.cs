/*
 * Property-grid editor that opens in modal style and draws a value's text in the preview box.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;

namespace ZalmeLin.TemplateManagement.CssModel {
    public class StringValueListTypeEditor : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e) {
            // The value is cast directly to IStringValueCollection.
            IStringValueCollection collection = (IStringValueCollection)e.Value;
            // The font is created for each paint and disposed afterwards. The text is drawn
            // clipped to the preview bounds.
            using (Font f = new Font("Times New Roman", 10)) {
                e.Graphics.DrawString(collection.ToString(), f, SystemBrushes.ControlText, e.Bounds);
            }
        }
    }
}
