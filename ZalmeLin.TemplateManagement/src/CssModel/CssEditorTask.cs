/*
 * Supplies the editor's data and action: CSS reads the Css from the edited template's style
 * scheme, and Apply reapplies the template's color scheme.
 */
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.TemplateManagement.TemplateScheme;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssEditorTask : Task
	{
		public ZalmeLin.TemplateManagement.CssModel.Css CSS
		{
			get { return ((Scheme2)((Template2)base.ObjectEditor.Model).StyleScheme).Css; }
		}
		public void Apply()
		{
			((ITemplate)base.ObjectEditor.Model).ApplyColorScheme();
		}
	}
}
