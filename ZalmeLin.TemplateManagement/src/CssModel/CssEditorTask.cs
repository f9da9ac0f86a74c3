using ZalmeLin.Framework.EditFlow;
using VM=ZalmeLin.TemplateManagement.TemplateScheme.Scheme2;

namespace ZalmeLin.TemplateManagement.CssModel
{
	public class CssEditorTask : Task
	{
		public ZalmeLin.TemplateManagement.CssModel.Css CSS
		{
			get { return ((VM)((Template2)base.ObjectEditor.Model).StyleScheme).Css; }
		}
		public void Apply()
		{
			((ITemplate)base.ObjectEditor.Model).ApplyColorScheme();
		}
	}
}
