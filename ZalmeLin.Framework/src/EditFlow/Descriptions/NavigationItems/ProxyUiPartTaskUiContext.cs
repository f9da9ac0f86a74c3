/*
 * A task UI context that registers itself as the Center target, so an installed task UI puts its
 * center part directly into this control.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems
{
	public class ProxyUiPartTaskUiContext : TaskUiContext
	{
		private System.ComponentModel.Container components = null;

		public ProxyUiPartTaskUiContext()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.Name = "ProxyUiPartTaskUiContext";
		}
		#endregion

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis();
			// Base registrations run first, then Center is mapped to this control itself.
			this.RegistryTargetUi(TaskUiPartName.Center, this);
		}
		protected override void AdditionalInstallTaskUi()
		{
			base.AdditionalInstallTaskUi();
		}
	}
}
