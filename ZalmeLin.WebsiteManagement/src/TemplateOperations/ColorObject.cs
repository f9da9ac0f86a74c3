using System.Drawing;
using System.Windows.Forms;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.TemplateManagement.CssModel;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
    public class ColorObject : PropertyObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorObject"/>.
        /// </summary>
        /// <param name="task">The task whose colour is read and written.</param>
        public ColorObject(CustomizeTemplateStylesTask task)
        {
            Task = task;
        }

        public override void SetPropertyForView(ICssAttribute attribute)
        {
            Task.Color = (Color)attribute.Value.DesignValue;
        }

        public override void SetPropertyForModel(ICssAttribute attribute)
        {
            attribute.Value = attribute.ConvertFrom(Task.Color);
        }
	}
}
