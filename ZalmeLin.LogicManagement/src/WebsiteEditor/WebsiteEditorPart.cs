/*
 * Provides the screen area for the website editor: a fixed-width tab strip docked at the top and a
 * panel filling the rest. It registers the panel as the Center target and the tab strip as
 * "WebsiteEditorTab", so tasks can place their UI there by name. When the task UI is installed, it
 * puts the task's Main part into whatever control is registered as the Main target. Tab styling is
 * applied once in the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components.LookAndFeel;

namespace ZalmeLin.LogicManagement.WebsiteEditor
{
	/// <summary>
	/// Website editor part.
	/// </summary>
	public class WebsiteEditorPart : TaskUiContext
	{
        // main ui ----
        private Janus.Windows.UI.Tab.UITab tcMain;
        /// <summary>
        /// Created with the components container, so it is disposed along with it in Dispose.
        /// </summary>
        JanusStyledTabButtons cmpJanusStyledTabButtons;
		private Panel pnlCenter;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;

        public WebsiteEditorPart()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates tcMain and the tab-button styler it
            // configures.
            ApplyLookAndFeel();
        }


		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tcMain = new Janus.Windows.UI.Tab.UITab();
			this.cmpJanusStyledTabButtons = new ZalmeLin.Framework.Components.LookAndFeel.JanusStyledTabButtons(this.components);
			this.pnlCenter = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
			this.SuspendLayout();
			// 
			// tabs
			// 
			this.tcMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.tcMain.Location = new System.Drawing.Point(0, 0);
			this.tcMain.Name = "tcMain";
			this.tcMain.Size = new System.Drawing.Size(616, 21);
			this.tcMain.TabIndex = 3;
			// 
			// pnlCenter
			// 
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCenter.Location = new System.Drawing.Point(0, 21);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(616, 427);
			this.pnlCenter.TabIndex = 6;
			// 
			// WebsiteEditorPart
			// 
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.tcMain);
			this.Name = "WebsiteEditorPart";
			this.Size = new System.Drawing.Size(616, 448);
			((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Base registrations come first; after that, other code can reach pnlCenter under
		/// TaskUiPartName.Center and tcMain under "WebsiteEditorTab".
		/// </summary>
		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis ();
			
			this.RegistryTargetUi (TaskUiPartName.Center, this.pnlCenter);
            this.RegistryTargetUi("WebsiteEditorTab", this.tcMain);
		}	
		#endregion

		#region aspects
        protected void ApplyLookAndFeel()
        {
            // page tabs
            this.tcMain.ItemSize = new Size(102, 20);
            // With the Fixed size mode, every tab is 102 by 20 whatever its caption length.
            this.tcMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcMain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));

            // styling tab buttons
            this.cmpJanusStyledTabButtons.Style = JanusStyledTabButtons.ButtonStyle.Classic;
            // Links the styler to tcMain so the Classic button style is drawn on its tabs.
            this.cmpJanusStyledTabButtons.ServedTab = this.tcMain;
        }
		#endregion



        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }

        protected override void AdditionalInstallTaskUi()
        {
            base.AdditionalInstallTaskUi ();

            // The as cast yields null when no Main target is registered or it is not a Control,
            // and then no part is placed.
            Control targetControl = this.TaskUi.FindTargetUi(TaskUiPartName.Main) as Control;

            if (targetControl  != null)
            {
                // The task UI's part named Main is placed inside the target control that was
                // found.
                Task.TaskUi.Parts[TaskUiPartName.Main].PlaceIn(targetControl);
            }

        }
    }
}
