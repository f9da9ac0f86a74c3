/*
 * A task UI part that only hosts content. A white panel docked to fill the control, with one pixel
 * of padding, wraps pnlContent. RegistryTargetUis registers pnlContent as the target for the
 * Content part name, so content the framework routes to that name appears inside it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	/// <summary>
	/// Summary description for CustomizeTemplateStylesPart.
	/// </summary>
	public class CustomizeTemplateStylesPart : TaskUiContext
	{
		#region control

		private ZalmeLin.Framework.Components.PanelEx panelWithBackground1;
		private System.Windows.Forms.Panel pnlContent;
		private System.Windows.Forms.Label label7;
			/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CustomizeTemplateStylesPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelWithBackground1 = new ZalmeLin.Framework.Components.PanelEx();
			this.pnlContent = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.panelWithBackground1.SuspendLayout();
			this.SuspendLayout();
			//
			// panelWithBackground1
			//
			this.panelWithBackground1.BackColor = System.Drawing.Color.White;
			this.panelWithBackground1.Controls.Add(this.pnlContent);
			this.panelWithBackground1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWithBackground1.DockPadding.All = 1;
			this.panelWithBackground1.ImageLocation = new System.Drawing.Point(0, 0);
			this.panelWithBackground1.ImageTruncationSize = new System.Drawing.Size(0, 0);
			this.panelWithBackground1.Location = new System.Drawing.Point(0, 0);
			this.panelWithBackground1.Name = "panelWithBackground1";
			this.panelWithBackground1.Size = new System.Drawing.Size(944, 728);
			this.panelWithBackground1.TabIndex = 0;
			//
			// pnlContent
			//
			this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContent.Location = new System.Drawing.Point(1, 1);
			this.pnlContent.Name = "pnlContent";
			this.pnlContent.Size = new System.Drawing.Size(942, 726);
			this.pnlContent.TabIndex = 112;
			//
			// label7
			//
			this.label7.Location = new System.Drawing.Point(0, 0);
			this.label7.Name = "label7";
			this.label7.TabIndex = 0;
			//
			// CustomizeTemplateStylesPart
			//
			this.Controls.Add(this.panelWithBackground1);
			this.Name = "CustomizeTemplateStylesPart";
			this.Size = new System.Drawing.Size(944, 728);
			this.panelWithBackground1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		protected override void BindControls()
		{
			base.BindControls ();
		}

		/// <summary>
		/// The base call runs first so any targets it registers stay in place, then pnlContent is
		/// added. The outer panel's one-pixel DockPadding leaves a border around whatever is shown
		/// there.
		/// </summary>
		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis ();

			RegistryTargetUi (TaskUiPartName.Content, this.pnlContent);
		}

	}
}
