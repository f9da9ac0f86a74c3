using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Janus.Windows.UI.CommandBars;

using ZalmeLin.HtmlEditor;

using ZalmeLin.Framework;


using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CopyrightSection
{
	public class CopyrightContentBlockEditorPage : ContentBlockEditorPage
	{ 
		#region Window Form Designer generated code

		private ZalmeLin.HtmlEditor.HtmlEditorControl htmlEditorControl;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor & Destructor
		public CopyrightContentBlockEditorPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
						
			InitMainTab();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CopyrightContentBlockEditorPage));
			this.htmlEditorControl = new ZalmeLin.HtmlEditor.HtmlEditorControl();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.tcMain.SuspendLayout();
			this.tpCommon.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcMain
			// 
			this.tcMain.Name = "tcMain";
			this.tcMain.TabsStateStyles.PressedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.tcMain.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Transparent;
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.htmlEditorControl);
			this.tpCommon.Location = new System.Drawing.Point(1, 21);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Size = new System.Drawing.Size(508, 328);
			this.tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpCommon.StateStyles.SelectedFormatStyle.BackgroundImage")));
			// 
			// htmlEditorControl
			// 
			this.htmlEditorControl.BackColor = System.Drawing.Color.White;
			this.htmlEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.htmlEditorControl.Location = new System.Drawing.Point(0, 0);
			this.htmlEditorControl.Name = "htmlEditorControl";
			this.htmlEditorControl.Size = new System.Drawing.Size(508, 328);
			this.htmlEditorControl.TabIndex = 11;
			// 
			// LogoContentBlockEditorPage
			// 
			this.Name = "LogoContentBlockEditorPage";
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.tcMain.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
        protected override void BindControls()
        {
			base.BindControls();

			// The two-argument form passes one member name, HtmlEditorConfiguration. The
			// three-argument form maps the control's HtmlText to the differently named Text
			// member.
			BindMember(htmlEditorControl, "HtmlEditorConfiguration");
			BindMember(htmlEditorControl, "HtmlText", "Text");
        }
	}
}
