/*
 * Builds a 200-pixel-wide side panel holding an explorer bar with one "See Also" group that
 * contains two link labels, for regions and for taxes. The constructor lays out the controls, and
 * BindControls then passes each link's LinkClicked event to BindMember along with a target name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.ExplorerBar;

using ZalmeLin.Framework.EditFlow;

using Color = System.Drawing.Color;
using Image = System.Drawing.Image;

using LinkLabelEx=ZalmeLin.Framework.Components.LinkLabelEx;
using TunedLinkLabelEx=ZalmeLin.Framework.Components.TunedLinkLabelEx;


namespace ZalmeLin.ProductManagement.ShippingEditors
{
    public class ShippingEditorPartRight : ZalmeLin.Framework.EditFlow.UiPart
    {
        #region Control declarations

        private Janus.Windows.ExplorerBar.ExplorerBar ebrActions;
        private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl5;
        private System.Windows.Forms.ImageList orderIcons;
        private ZalmeLin.Framework.Components.TunedLinkLabelEx linkRegions;
        private ZalmeLin.Framework.Components.TunedLinkLabelEx linkTaxes;
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;


        #endregion Control declarations

        public ShippingEditorPartRight()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		/// <summary>
		/// The components container is disposed only when disposing is true; the base class then
		/// runs its own cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Each LinkArea covers its whole caption: 16 characters for "Applicable Taxes" and 15 for
		/// "Specify Regions". The group's ContainerHeight of 67 fits the 66-pixel container that
		/// holds both links.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ShippingEditorPartRight));
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            this.explorerBarContainerControl5 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.ebrActions = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.orderIcons = new System.Windows.Forms.ImageList(this.components);
            this.linkTaxes = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
            this.linkRegions = new ZalmeLin.Framework.Components.TunedLinkLabelEx();
            this.explorerBarContainerControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ebrActions)).BeginInit();
            this.ebrActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // explorerBarContainerControl5
            // 
            this.explorerBarContainerControl5.Controls.Add(this.linkTaxes);
            this.explorerBarContainerControl5.Controls.Add(this.linkRegions);
            this.explorerBarContainerControl5.Location = new System.Drawing.Point(8, 27);
            this.explorerBarContainerControl5.Name = "explorerBarContainerControl5";
            this.explorerBarContainerControl5.Size = new System.Drawing.Size(184, 66);
            this.explorerBarContainerControl5.TabIndex = 5;
            // 
            // ebrActions
            // 
            this.ebrActions.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(200, 213, 228);
            this.ebrActions.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(200, 213, 228);
            this.ebrActions.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.FlatRounded;
            this.ebrActions.Controls.Add(this.explorerBarContainerControl5);
            this.ebrActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ebrActions.FlatBorderColor = System.Drawing.Color.FromArgb(200, 213, 228);
            explorerBarGroup1.Container = true;
            explorerBarGroup1.ContainerControl = this.explorerBarContainerControl5;
            explorerBarGroup1.ContainerHeight = 67;
            explorerBarGroup1.Key = "See Also";
            explorerBarGroup1.Text = "See Also";
            this.ebrActions.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
                                                                                                 explorerBarGroup1});
            this.ebrActions.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 246, 249);
            this.ebrActions.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(179, 196, 214);
            this.ebrActions.GroupsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(46, 71, 95);
            this.ebrActions.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.AllRoundCorners;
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
            // linkTaxes
            // 
            this.linkTaxes.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkTaxes.AutoSize = true;
            this.linkTaxes.BackColor = System.Drawing.Color.Transparent;
            this.linkTaxes.DisabledLinkColor = System.Drawing.Color.FromArgb(13, 28, 43);
            this.linkTaxes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.linkTaxes.ForeColor = System.Drawing.Color.White;
            this.linkTaxes.Image = ((System.Drawing.Image)(resources.GetObject("linkTaxes.Image")));
            this.linkTaxes.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
            this.linkTaxes.ImageSize = new System.Drawing.Size(16, 16);
            this.linkTaxes.ImageTextSpacing = 3;
            this.linkTaxes.LinkArea = new System.Windows.Forms.LinkArea(0, 16);
            this.linkTaxes.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.linkTaxes.LinkColor = System.Drawing.Color.FromArgb(44, 97, 154);
            this.linkTaxes.LinkText = "Applicable Taxes";
            this.linkTaxes.Location = new System.Drawing.Point(8, 40);
            this.linkTaxes.Name = "linkTaxes";
            this.linkTaxes.Size = new System.Drawing.Size(106, 17);
            this.linkTaxes.TabIndex = 0;
            this.linkTaxes.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
            this.linkTaxes.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
            // 
            // linkRegions
            // 
            this.linkRegions.ActiveLinkColor = System.Drawing.Color.Red;
            this.linkRegions.AutoSize = true;
            this.linkRegions.BackColor = System.Drawing.Color.Transparent;
            this.linkRegions.DisabledLinkColor = System.Drawing.Color.FromArgb(13, 28, 43);
            this.linkRegions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.linkRegions.ForeColor = System.Drawing.Color.White;
            this.linkRegions.Image = ((System.Drawing.Image)(resources.GetObject("linkRegions.Image")));
            this.linkRegions.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
            this.linkRegions.ImageSize = new System.Drawing.Size(16, 16);
            this.linkRegions.ImageTextSpacing = 3;
            this.linkRegions.LinkArea = new System.Windows.Forms.LinkArea(0, 15);
            this.linkRegions.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.linkRegions.LinkColor = System.Drawing.Color.FromArgb(44, 97, 154);
            this.linkRegions.LinkText = "Specify Regions";
            this.linkRegions.Location = new System.Drawing.Point(8, 8);
            this.linkRegions.Name = "linkRegions";
            this.linkRegions.Size = new System.Drawing.Size(102, 17);
            this.linkRegions.TabIndex = 0;
            this.linkRegions.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
            this.linkRegions.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
            // 
            // ShippingEditorPartRight
            // 
            this.Controls.Add(this.ebrActions);
            this.Name = "ShippingEditorPartRight";
            this.Size = new System.Drawing.Size(200, 672);
            this.explorerBarContainerControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ebrActions)).EndInit();
            this.ebrActions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Binding

        protected override void BindControls()
        {
            // The base bindings are set up first, and the two link bindings are added after them.
            base.BindControls();

            BindMember(linkRegions, "LinkClicked", "BrowseRegions");
            BindMember(linkTaxes, "LinkClicked", "BrowseTaxes");
        }

        
        #endregion Binding

    }
}
