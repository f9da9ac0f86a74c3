/*
 * Builds a user control with a fill panel and a tab strip docked along its bottom edge, then
 * registers both as named UI targets. The panel is registered as TaskUiPartName.Main and the tab
 * strip as "ProductsViewTab", so tasks can look them up by these names and place their own
 * controls in them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Gui;
using ZalmeLin.ProductManagement;

namespace ZalmeLin.ProductManagement.ProductGroupEditor
{
	/// <summary>
	/// Ui part of the product group editor.
	/// </summary>
	public class ProductGroupEditorPart : TaskUiContext
	{

		private Janus.Windows.UI.Tab.UITab uiTab1;
		private System.Windows.Forms.Panel pnlCenter;
		private ImageList tabImgList;
		private System.ComponentModel.IContainer components = null;

		public ProductGroupEditorPart()
		{
			InitializeComponent();
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductGroupEditorPart));
			this.uiTab1 = new Janus.Windows.UI.Tab.UITab();
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.tabImgList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).BeginInit();
			this.SuspendLayout();
			// 
			// uiTab1
			// 
			this.uiTab1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(133)), ((System.Byte)(170)), ((System.Byte)(208)));
			this.uiTab1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.uiTab1.FlatBorderColor = System.Drawing.Color.Transparent;
			this.uiTab1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.uiTab1.ImageList = this.tabImgList;
			this.uiTab1.ItemSize = new System.Drawing.Size(140, 20);
			this.uiTab1.Location = new System.Drawing.Point(0, 408);
			this.uiTab1.Name = "uiTab1";
			this.uiTab1.PanelFormatStyle.BackColor = System.Drawing.Color.White;
			this.uiTab1.Size = new System.Drawing.Size(480, 24);
			this.uiTab1.SizeMode = Janus.Windows.UI.Tab.TabSizeMode.Fixed;
			this.uiTab1.TabIndex = 8;
			this.uiTab1.TabsStateStyles.FormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTab1.TabsStateStyles.FormatStyle.BackgroundImage")));
			this.uiTab1.TabsStateStyles.FormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.uiTab1.TabsStateStyles.FormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this.uiTab1.TabsStateStyles.FormatStyle.ForeColor = System.Drawing.Color.White;
			this.uiTab1.TabsStateStyles.SelectedFormatStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiTab1.TabsStateStyles.SelectedFormatStyle.BackgroundImage")));
			this.uiTab1.TabsStateStyles.SelectedFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.uiTab1.TabsStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.uiTab1.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Bottom;
			this.uiTab1.TabStripFormatStyle.BackgroundImageDrawMode = Janus.Windows.UI.BackgroundImageDrawMode.Stretch;
			this.uiTab1.Tag = "Website Preview";
			this.uiTab1.TextOrientation = Janus.Windows.UI.Tab.TextOrientation.Horizontal;
			this.uiTab1.UseThemes = false;
			this.uiTab1.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Standard;
			// 
			// pnlCenter
			// 
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCenter.Location = new System.Drawing.Point(0, 0);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(480, 408);
			this.pnlCenter.TabIndex = 9;
			// 
			// tabImgList
			// 
			this.tabImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.tabImgList.ImageSize = new System.Drawing.Size(16, 16);
			this.tabImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tabImgList.ImageStream")));
			this.tabImgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ProductGroupEditorPart
			// 
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.uiTab1);
			this.Name = "ProductGroupEditorPart";
			this.Size = new System.Drawing.Size(480, 432);
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).EndInit();
			this.ResumeLayout(false);
		}
		
		protected override void BindControls()
		{
			base.BindControls ();
		}
		
		protected override void RegistryTargetUis()
		{
			// registry this ui part for all to be able to find it through TaskUi.FindPartByName
			base.RegistryTargetUis ();
			this.RegistryTargetUi(TaskUiPartName.Main,this.pnlCenter);
			this.RegistryTargetUi("ProductsViewTab",this.uiTab1);
		}
	}
}
