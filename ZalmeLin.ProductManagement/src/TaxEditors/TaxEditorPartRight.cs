/*
 * Builds a side panel holding an explorer bar with one "See Also" group, whose only content is a
 * "Specify Regions" link; BindControls ties that link's click to "BrowseRegions".
 */
using System.Windows.Forms;
using Janus.Windows.ExplorerBar;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.TaxEditors
{
	public class TaxEditorPartRight : UiPart  
	{
		#region Forms Designer
		private ExplorerBar ebrActions;
		private ExplorerBarContainerControl explorerBarContainerControl5;
		private ImageList orderIcons;
		private TunedLinkLabelEx linkRegions;
		private System.ComponentModel.IContainer components;


		public TaxEditorPartRight()
		{
			InitializeComponent();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				// Releases orderIcons, the ImageList created inside this container.
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TaxEditorPartRight));
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			this.explorerBarContainerControl5 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.linkRegions = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
			this.ebrActions = new Janus.Windows.ExplorerBar.ExplorerBar();
			this.orderIcons = new System.Windows.Forms.ImageList(this.components);
			this.explorerBarContainerControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ebrActions)).BeginInit();
			this.ebrActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// explorerBarContainerControl5
			// 
			this.explorerBarContainerControl5.Controls.Add(this.linkRegions);
			this.explorerBarContainerControl5.Location = new System.Drawing.Point(8, 27);
			this.explorerBarContainerControl5.Name = "explorerBarContainerControl5";
			this.explorerBarContainerControl5.Size = new System.Drawing.Size(184, 45);
			this.explorerBarContainerControl5.TabIndex = 5;
			// 
			// linkRegions
			// 
			this.linkRegions.ActiveLinkColor = System.Drawing.Color.Red;
			this.linkRegions.AutoSize = true;
			this.linkRegions.BackColor = System.Drawing.Color.Transparent;
			this.linkRegions.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(13)), ((System.Byte)(28)), ((System.Byte)(43)));
			this.linkRegions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.linkRegions.ForeColor = System.Drawing.Color.White;
			this.linkRegions.Image = ((System.Drawing.Image)(resources.GetObject("linkRegions.Image")));
			this.linkRegions.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.linkRegions.ImageSize = new System.Drawing.Size(16, 16);
			this.linkRegions.ImageTextSpacing = 3;
			this.linkRegions.LinkArea = new System.Windows.Forms.LinkArea(0, 15);
			this.linkRegions.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.linkRegions.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(97)), ((System.Byte)(154)));
			this.linkRegions.LinkText = "Specify Regions";
			this.linkRegions.Location = new System.Drawing.Point(8, 16);
			this.linkRegions.Name = "linkRegions";
			this.linkRegions.Size = new System.Drawing.Size(102, 17);
			this.linkRegions.TabIndex = 0;
			this.linkRegions.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.linkRegions.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// ebrActions
			// 
			this.ebrActions.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(213)), ((System.Byte)(228)));
			this.ebrActions.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(213)), ((System.Byte)(228)));
			this.ebrActions.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.Flat;
			this.ebrActions.Controls.Add(this.explorerBarContainerControl5);
			this.ebrActions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ebrActions.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(213)), ((System.Byte)(228)));
			explorerBarGroup1.Container = true;
			explorerBarGroup1.ContainerControl = this.explorerBarContainerControl5;
			explorerBarGroup1.ContainerHeight = 46;
			explorerBarGroup1.Key = "See Also";
			explorerBarGroup1.Text = "See Also";
			this.ebrActions.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
																								  explorerBarGroup1});
			this.ebrActions.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(246)), ((System.Byte)(249)));
			this.ebrActions.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(196)), ((System.Byte)(214)));
			this.ebrActions.GroupsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(46)), ((System.Byte)(71)), ((System.Byte)(95)));
			this.ebrActions.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.Bottom;
			this.ebrActions.ItemsFormatStyle.BackColor = System.Drawing.Color.White;
			this.ebrActions.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.White;
			this.ebrActions.Location = new System.Drawing.Point(0, 0);
			this.ebrActions.Name = "ebrActions";
			this.ebrActions.Selectable = false;
			this.ebrActions.Size = new System.Drawing.Size(200, 672);
			this.ebrActions.TabIndex = 5;
			this.ebrActions.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
			this.ebrActions.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2003;
			// 
			// orderIcons
			// 
			this.orderIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.orderIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.orderIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// TaxEditorPartRight
			// 
			this.Controls.Add(this.ebrActions);
			this.Name = "TaxEditorPartRight";
			this.Size = new System.Drawing.Size(200, 672);
			this.explorerBarContainerControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ebrActions)).EndInit();
			this.ebrActions.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void BindControls() {
			base.BindControls();
			// The event and target are named by string, so renaming either one is not caught at
			// compile time.
			this.BindMember(this.linkRegions, "LinkClicked", "BrowseRegions");
		}
	}
}
