using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Row editor part whose controls stand on tabs; the first tab, tbpCommon, holds the row's
	/// common values. The selected tab follows the task's SelectedTabIndex.
	/// </summary>
	public class BaseRowEditorWithTab : BaseRowEditor
	{
		protected Janus.Windows.UI.Tab.UITab tbcControls;
		protected Janus.Windows.UI.Tab.UITabPage tbpCommon;
		private System.ComponentModel.Container components = null;

		public event EventHandler SelectedTabIndexChanged;

		#region Constructor

		public BaseRowEditorWithTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			tbcControls.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.tbcControls_SelectedTabChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tbcControls = new Janus.Windows.UI.Tab.UITab();
			this.tbpCommon = new Janus.Windows.UI.Tab.UITabPage();
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).BeginInit();
			this.tbcControls.SuspendLayout();
			this.pnlControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbcControls
			// 
			this.tbcControls.Controls.Add(this.tbpCommon);
			this.tbcControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbcControls.Location = new System.Drawing.Point(0, 0);
			this.tbcControls.Name = "tbcControls";
			this.tbcControls.Size = new System.Drawing.Size(328, 168);
			this.tbcControls.TabIndex = 0;
			this.tbcControls.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
																						 this.tbpCommon});
			// 
			// tbpCommon
			// 
			this.tbpCommon.Location = new System.Drawing.Point(0, 22);
			this.tbpCommon.Name = "tbpCommon";
			this.tbpCommon.Size = new System.Drawing.Size(328, 146);
			this.tbpCommon.TabIndex = 0;
			this.tbpCommon.Text = "General";
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.tbcControls);
			// 
			// BaseRowEditorWithTab
			// 
			this.Name = "BaseRowEditorWithTab";
			((System.ComponentModel.ISupportInitialize)(this.tbcControls)).EndInit();
			this.tbcControls.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Tabs

		/// <summary>
		/// Called by the derived part once its pages are added: with a single page the tab strip
		/// is hidden.
		/// </summary>
		protected void InitTabs()
		{
			tbcControls.ShowTabs = tbcControls.TabPages.Count > 1;
		}

		/// <summary>
		/// Index of the selected tab, bound to the task's SelectedTabIndex.
		/// </summary>
		public int SelectedTabIndex
		{
			get { return tbcControls.SelectedIndex; }
			set
			{
				if (value >= 0 && value < tbcControls.TabPages.Count)
				{
					tbcControls.SelectedIndex = value;
				}
			}
		}

		protected override void BindControls()
		{
			base.BindControls();
			if (Task is BaseRowBridge)
			{
				BindMember(this, "SelectedTabIndex");
			}
		}

		private void tbcControls_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e)
		{
			if (SelectedTabIndexChanged != null)
			{
				SelectedTabIndexChanged(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
