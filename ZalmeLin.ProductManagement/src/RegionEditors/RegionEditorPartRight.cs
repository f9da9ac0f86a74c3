/*
 * Builds a 200 by 672 panel filled by an explorer bar with one "See Also" group that holds a
 * single "Specify Countries" link, then hands that link's click to BindMember under the name
 * BrowseCountries.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.UI.Dock;
using Janus.Windows.ExplorerBar;
using System.ComponentModel.Design;

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Components;

namespace ZalmeLin.ProductManagement.RegionEditors
{
	public class RegionEditorPartRight : ZalmeLin.Framework.EditFlow.UiPart
	{
		private Janus.Windows.ExplorerBar.ExplorerBar ebrActions;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl5;
		private System.Windows.Forms.ImageList orderIcons;
		private ZalmeLin.Framework.Components.TunedLinkLabelEx linkCountries;
		private System.ComponentModel.IContainer components;
	
	
		public RegionEditorPartRight()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// The components container owns the image list, so it is disposed only on the disposing
		/// path.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegionEditorPartRight));
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup0 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			this.explorerBarContainerControl5 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.linkCountries = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
			this.ebrActions = new Janus.Windows.ExplorerBar.ExplorerBar();
			this.orderIcons = new System.Windows.Forms.ImageList(this.components);
			this.explorerBarContainerControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ebrActions)).BeginInit();
			this.ebrActions.SuspendLayout();
			this.SuspendLayout();
			// 
			// explorerBarContainerControl5
			// 
			this.explorerBarContainerControl5.Controls.Add(this.linkCountries);
			this.explorerBarContainerControl5.Location = new System.Drawing.Point(8, 27);
			this.explorerBarContainerControl5.Name = "explorerBarContainerControl5";
			this.explorerBarContainerControl5.Size = new System.Drawing.Size(184, 45);
			this.explorerBarContainerControl5.TabIndex = 5;
			// 
			// linkCountries
			// 
			this.linkCountries.ActiveLinkColor = System.Drawing.Color.Red;
			this.linkCountries.AutoSize = true;
			this.linkCountries.BackColor = System.Drawing.Color.Transparent;
			this.linkCountries.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(13)), ((System.Byte)(28)), ((System.Byte)(43)));
			this.linkCountries.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.linkCountries.ForeColor = System.Drawing.Color.White;
			this.linkCountries.Image = ((System.Drawing.Image)(resources.GetObject("linkCountries.Image")));
			this.linkCountries.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.linkCountries.ImageSize = new System.Drawing.Size(16, 16);
			this.linkCountries.ImageTextSpacing = 3;
			this.linkCountries.LinkArea = new System.Windows.Forms.LinkArea(0, 17);
			this.linkCountries.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.linkCountries.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(97)), ((System.Byte)(154)));
			this.linkCountries.LinkText = "Specify Countries";
			this.linkCountries.Location = new System.Drawing.Point(8, 16);
			this.linkCountries.Name = "linkCountries";
			this.linkCountries.Size = new System.Drawing.Size(109, 17);
			this.linkCountries.TabIndex = 0;
			this.linkCountries.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.linkCountries.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// ebrActions
			// 
			this.ebrActions.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(213)), ((System.Byte)(228)));
			this.ebrActions.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(213)), ((System.Byte)(228)));
			this.ebrActions.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.FixedSingle;
			this.ebrActions.Controls.Add(this.explorerBarContainerControl5);
			this.ebrActions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ebrActions.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(213)), ((System.Byte)(228)));
			explorerBarGroup0.Container = true;
			explorerBarGroup0.ContainerControl = this.explorerBarContainerControl5;
			explorerBarGroup0.ContainerHeight = 46;
			explorerBarGroup0.Key = "See Also";
			explorerBarGroup0.Text = "See Also";
			this.ebrActions.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
			explorerBarGroup0});
			this.ebrActions.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(246)), ((System.Byte)(249)));
			this.ebrActions.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(196)), ((System.Byte)(214)));
			this.ebrActions.GroupsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(46)), ((System.Byte)(71)), ((System.Byte)(95)));
			this.ebrActions.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.Top;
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
			// RegionEditorPartRight
			// 
			this.Controls.Add(this.ebrActions);
			this.Name = "RegionEditorPartRight";
			this.Size = new System.Drawing.Size(200, 672);
			this.explorerBarContainerControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ebrActions)).EndInit();
			this.ebrActions.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	

		protected override void BindControls()
		{
			base.BindControls ();

			// The target is named by a string, so renaming BrowseCountries elsewhere won't be
			// caught when compiling.
			base.BindMember ( linkCountries, "LinkClicked", "BrowseCountries");
		}
	
	
	}
}
