/*
 * Lays out a task UI with a centre content panel, a right panel sized by a splitter, a tab strip
 * and a standard button bar. It binds the bar's Apply and Cancel to the task's Finish and Cancel,
 * and registers the tab strip and both panels as named UI targets.
 */
using System;

namespace ZalmeLin.WebsiteManagement.TemplateOperations
{
	using System.Drawing;
	using Framework.EditFlow;
	using System.Windows.Forms;
	using Janus.Windows.UI.Tab;
	using Framework.Components;
	using System.ComponentModel;

    public class TemplateOperationsGroupEditorPart : TaskUiContext
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ImageList tabImgList;
		private ZalmeLin.Framework.Components.ButtonBarEx bbStandard;
		private System.Windows.Forms.Panel pnlCenter;
		private System.Windows.Forms.Panel pnlRight;
		private Janus.Windows.UI.Tab.UITab uiTab;
		private System.Windows.Forms.Splitter splitter;

	    
		public TemplateOperationsGroupEditorPart()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on an explicit dispose, not from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Initialize
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TemplateOperationsGroupEditorPart));
			this.tabImgList = new System.Windows.Forms.ImageList(this.components);
			this.bbStandard = new ZalmeLin.Framework.Components.ButtonBarEx();
			this.uiTab = new Janus.Windows.UI.Tab.UITab();
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.splitter = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.uiTab)).BeginInit();
			this.SuspendLayout();
			// 
			// tabImgList
			// 
			this.tabImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.tabImgList.ImageSize = new System.Drawing.Size(16, 16);
			this.tabImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tabImgList.ImageStream")));
			this.tabImgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// bbStandard
			// 
			this.bbStandard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bbStandard.Location = new System.Drawing.Point(0, 400);
			this.bbStandard.Name = "bbStandard";
			this.bbStandard.ResetButton = false;
			this.bbStandard.RevertAllChangesButtonEnabled = true;
			this.bbStandard.Size = new System.Drawing.Size(480, 32);
			this.bbStandard.TabIndex = 101;
			// 
			// uiTab
			// 
			this.uiTab.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(133)), ((System.Byte)(170)), ((System.Byte)(208)));
			this.uiTab.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.uiTab.FlatBorderColor = System.Drawing.Color.Transparent;
			this.uiTab.ImageList = this.tabImgList;
			this.uiTab.ItemSize = new System.Drawing.Size(140, 20);
			this.uiTab.Location = new System.Drawing.Point(0, 376);
			this.uiTab.Name = "uiTab";
			this.uiTab.PanelFormatStyle.BackColor = System.Drawing.Color.White;
			this.uiTab.Size = new System.Drawing.Size(480, 24);
			this.uiTab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.uiTab.TabIndex = 1;
			this.uiTab.TabsStateStyles.FormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTab.TabsStateStyles.FormatStyle.BackgroundImage")));
			this.uiTab.TabsStateStyles.FormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this.uiTab.TabsStateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTab.TabsStateStyles.SelectedFormatStyle.BackgroundImage")));
			this.uiTab.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.uiTab.TabStripFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Tile;
			this.uiTab.UseThemes = false;
			this.uiTab.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.VisualStudio2005;
			// 
			// pnlCenter
			// 
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCenter.Location = new System.Drawing.Point(0, 0);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(277, 376);
			this.pnlCenter.TabIndex = 104;
			// 
			// pnlRight
			// 
			this.pnlRight.BackColor = System.Drawing.Color.White;
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Location = new System.Drawing.Point(280, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(200, 376);
			this.pnlRight.TabIndex = 0;
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter.Location = new System.Drawing.Point(277, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 376);
			this.splitter.TabIndex = 0;
			this.splitter.TabStop = false;
			// 
			// TemplateOperationsGroupEditorPart
			// 
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.uiTab);
			this.Controls.Add(this.bbStandard);
			this.Name = "TemplateOperationsGroupEditorPart";
			this.Size = new System.Drawing.Size(480, 432);
			((System.ComponentModel.ISupportInitialize)(this.uiTab)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls()
		{
			base.BindControls();

			// The base bindings run first, so these two are added on top of them.
			BindMember(this.bbStandard, "Apply", "Finish");
			BindMember(this.bbStandard, "Cancel", "Cancel");
		}

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis();

			RegistryTargetUi("ProductsViewTab", this.uiTab);
			// The centre panel is registered under the framework's content name, while the tab
			// strip and right panel use literal names.
			RegistryTargetUi(TaskUiPartName.Content, this.pnlCenter);
			RegistryTargetUi("Right", this.pnlRight);
		}
	}
}
