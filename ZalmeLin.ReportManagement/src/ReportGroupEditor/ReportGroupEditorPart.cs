/*
 * Builds a Windows Forms editor part that fills itself with one link-table pane using 32x32 icons
 * from this class's resources. It registers that pane with the base part as the UI target named
 * "ReportsGroup". The constructor builds the controls, and Dispose releases the container that
 * owns the image list.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NLog;

namespace ZalmeLin.ReportManagement.ReportGroupEditor
{
	/// <summary>
	/// Editor part for report groups.
	/// </summary>
	public class ReportGroupEditorPart : ZalmeLin.Framework.EditFlow.UiPart
	{
        private ZalmeLin.Framework.Components.LinkTablePane paneLinkTable;
        /// <summary>
        /// Created with the components container, so disposing that container also disposes this
        /// image list.
        /// </summary>
        protected System.Windows.Forms.ImageList iltIcons_32x32;
        private System.ComponentModel.IContainer components;
        public ReportGroupEditorPart()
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
				if(components != null)
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportGroupEditorPart));
			this.paneLinkTable = new ZalmeLin.Framework.Components.LinkTablePane();
			this.iltIcons_32x32 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// paneLinkTable
			// 
			this.paneLinkTable.BackColor = System.Drawing.Color.White;
			this.paneLinkTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneLinkTable.ImageList = this.iltIcons_32x32;
			this.paneLinkTable.Location = new System.Drawing.Point(0, 0);
			this.paneLinkTable.Name = "paneLinkTable";
			this.paneLinkTable.Size = new System.Drawing.Size(376, 304);
			this.paneLinkTable.TabIndex = 1;
			// 
			// iltIcons_32x32
			// 
			this.iltIcons_32x32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.iltIcons_32x32.ImageSize = new System.Drawing.Size(32, 32);
			this.iltIcons_32x32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iltIcons_32x32.ImageStream")));
			this.iltIcons_32x32.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ReportGroupEditorPart
			// 
			this.Controls.Add(this.paneLinkTable);
			this.Name = "ReportGroupEditorPart";
			this.ResumeLayout(false);

		}
		#endregion

        protected override void RegistryTargetUis()
        {
            base.RegistryTargetUis();
            // The base registrations run first, then the pane is added under "ReportsGroup".
            RegistryTargetUi("ReportsGroup", paneLinkTable);

        }
    }
}
