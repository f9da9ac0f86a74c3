/*
 * A user control supplies the right-hand panel of the webpage editor: an explorer bar with three
 * fixed, non-collapsible groups for page action links, the page name box and a layout editor.
 * After the designer builds the controls, BindControls connects the three links' LinkClicked
 * events, the layout control's Root and SelectedItem, and the name box's Text to members named by
 * string. It also exposes MoveFocusToPageName so the bound controller can move the focus to the
 * name box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.TemplateManagement.LayoutControl;
using Janus.Windows.ExplorerBar;

namespace ZalmeLin.WebsiteManagement.WebpageEditor
{
	public class WebpageEditorPartRight : UiPart
	{
        private ExplorerBar expRigthTaskBar;
        private ExplorerBarContainerControl explorerBarContainerControl2;
        private System.Windows.Forms.Panel pnlHr;
        private ZalmeLin.Framework.Components.LinkLabelEx llPreview;
        private ZalmeLin.Framework.Components.LinkLabelEx llAddRemoveContentBlock;
        private ZalmeLin.Framework.Components.LinkLabelEx llChangePageLayout;
        private ExplorerBarContainerControl explorerBarContainerControl3;
        private ExplorerBarContainerControl explorerBarContainerControl5;
        private Janus.Windows.GridEX.EditControls.EditBox ebTitle;
        private System.Windows.Forms.Label lblTitle;
        private ZalmeLin.TemplateManagement.LayoutControl.LayoutControl ctrlLayout;
        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// One formatter instance serves both the Root list binding and the SelectedItem binding,
        /// so the items shown and the selected item are converted in the same way.
        /// </summary>
        private IItemsCollectionFormatter webpageContentFormatter = new ContentBlockToLayoutItemFormatter(true);

        public WebpageEditorPartRight()
        {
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebpageEditorPartRight));
            Janus.Windows.ExplorerBar.ExplorerBarGroup webInformationGroup = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup webPropertyGroup = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup layoutGroup = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            this.explorerBarContainerControl2 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.pnlHr = new System.Windows.Forms.Panel();
            this.llPreview = new ZalmeLin.Framework.Components.LinkLabelEx();
            this.llAddRemoveContentBlock = new ZalmeLin.Framework.Components.LinkLabelEx();
            this.llChangePageLayout = new ZalmeLin.Framework.Components.LinkLabelEx();
            this.explorerBarContainerControl5 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.ebTitle = new Janus.Windows.GridEX.EditControls.EditBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.explorerBarContainerControl3 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.ctrlLayout = new ZalmeLin.TemplateManagement.LayoutControl.LayoutControl();
            this.expRigthTaskBar = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.explorerBarContainerControl2.SuspendLayout();
            this.explorerBarContainerControl5.SuspendLayout();
            this.explorerBarContainerControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expRigthTaskBar)).BeginInit();
            this.expRigthTaskBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // explorerBarContainerControl2
            // 
            this.explorerBarContainerControl2.Controls.Add(this.pnlHr);
            this.explorerBarContainerControl2.Controls.Add(this.llPreview);
            this.explorerBarContainerControl2.Controls.Add(this.llAddRemoveContentBlock);
            this.explorerBarContainerControl2.Controls.Add(this.llChangePageLayout);
            this.explorerBarContainerControl2.Location = new System.Drawing.Point(7, 26);
            this.explorerBarContainerControl2.Name = "explorerBarContainerControl2";
            this.explorerBarContainerControl2.Size = new System.Drawing.Size(186, 102);
            this.explorerBarContainerControl2.TabIndex = 0;
            // 
            // pnlHr
            // 
            this.pnlHr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHr.BackColor = System.Drawing.Color.Silver;
            this.pnlHr.Location = new System.Drawing.Point(8, 64);
            this.pnlHr.Name = "pnlHr";
            this.pnlHr.Size = new System.Drawing.Size(169, 2);
            this.pnlHr.TabIndex = 8;
            // 
            // llPreview
            // 
            this.llPreview.ActiveLinkColor = System.Drawing.Color.Red;
            this.llPreview.AutoSize = true;
            this.llPreview.BackColor = System.Drawing.Color.Transparent;
            this.llPreview.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(57)), ((System.Byte)(77)), ((System.Byte)(106)));
            this.llPreview.Image = ((System.Drawing.Image)(resources.GetObject("llPreview.Image")));
            this.llPreview.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
            this.llPreview.ImageSize = new System.Drawing.Size(16, 16);
            this.llPreview.ImageTextSpacing = 3;
            this.llPreview.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
            this.llPreview.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.llPreview.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(97)), ((System.Byte)(154)));
            this.llPreview.LinkText = "Preview Page in Browser";
            this.llPreview.Location = new System.Drawing.Point(8, 72);
            this.llPreview.Name = "llPreview";
            this.llPreview.Size = new System.Drawing.Size(146, 17);
            this.llPreview.TabIndex = 9;
            this.llPreview.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
            this.llPreview.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // llAddRemoveContentBlock
            // 
            this.llAddRemoveContentBlock.ActiveLinkColor = System.Drawing.Color.Red;
            this.llAddRemoveContentBlock.AutoSize = true;
            this.llAddRemoveContentBlock.BackColor = System.Drawing.Color.Transparent;
            this.llAddRemoveContentBlock.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
            this.llAddRemoveContentBlock.Image = ((System.Drawing.Image)(resources.GetObject("llAddRemoveContentBlock.Image")));
            this.llAddRemoveContentBlock.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
            this.llAddRemoveContentBlock.ImageSize = new System.Drawing.Size(16, 16);
            this.llAddRemoveContentBlock.ImageTextSpacing = 3;
            this.llAddRemoveContentBlock.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
            this.llAddRemoveContentBlock.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.llAddRemoveContentBlock.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(97)), ((System.Byte)(154)));
            this.llAddRemoveContentBlock.LinkText = "Add/Remove Page Section";
            this.llAddRemoveContentBlock.Location = new System.Drawing.Point(8, 8);
            this.llAddRemoveContentBlock.Name = "llAddRemoveContentBlock";
            this.llAddRemoveContentBlock.Size = new System.Drawing.Size(155, 17);
            this.llAddRemoveContentBlock.TabIndex = 6;
            this.llAddRemoveContentBlock.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
            this.llAddRemoveContentBlock.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // llChangePageLayout
            // 
            this.llChangePageLayout.ActiveLinkColor = System.Drawing.Color.Red;
            this.llChangePageLayout.AutoSize = true;
            this.llChangePageLayout.BackColor = System.Drawing.Color.Transparent;
            this.llChangePageLayout.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(140)), ((System.Byte)(127)));
            this.llChangePageLayout.Image = ((System.Drawing.Image)(resources.GetObject("llChangePageLayout.Image")));
            this.llChangePageLayout.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
            this.llChangePageLayout.ImageSize = new System.Drawing.Size(16, 16);
            this.llChangePageLayout.ImageTextSpacing = 3;
            this.llChangePageLayout.LinkArea = new System.Windows.Forms.LinkArea(0, 18);
            this.llChangePageLayout.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
            this.llChangePageLayout.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(44)), ((System.Byte)(97)), ((System.Byte)(154)));
            this.llChangePageLayout.LinkText = "Change Page Layout";
            this.llChangePageLayout.Location = new System.Drawing.Point(8, 40);
            this.llChangePageLayout.Name = "llChangePageLayout";
            this.llChangePageLayout.Size = new System.Drawing.Size(126, 17);
            this.llChangePageLayout.TabIndex = 7;
            this.llChangePageLayout.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
            this.llChangePageLayout.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
            // 
            // explorerBarContainerControl5
            // 
            this.explorerBarContainerControl5.Controls.Add(this.ebTitle);
            this.explorerBarContainerControl5.Controls.Add(this.lblTitle);
            this.explorerBarContainerControl5.Location = new System.Drawing.Point(7, 159);
            this.explorerBarContainerControl5.Name = "explorerBarContainerControl5";
            this.explorerBarContainerControl5.Size = new System.Drawing.Size(186, 41);
            this.explorerBarContainerControl5.TabIndex = 5;
            // 
            // ebTitle
            // 
            this.ebTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ebTitle.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.ebTitle.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.ebTitle.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.ebTitle.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.Buttons;
            this.ebTitle.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
            this.ebTitle.Location = new System.Drawing.Point(48, 8);
            this.ebTitle.MaxLength = 30;
            this.ebTitle.Name = "ebTitle";
            this.ebTitle.Size = new System.Drawing.Size(128, 21);
            this.ebTitle.TabIndex = 4;
            this.ebTitle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblTitle.Location = new System.Drawing.Point(10, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(33, 17);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Name";
            // 
            // explorerBarContainerControl3
            // 
            this.explorerBarContainerControl3.Controls.Add(this.ctrlLayout);
            this.explorerBarContainerControl3.Location = new System.Drawing.Point(7, 231);
            this.explorerBarContainerControl3.Name = "explorerBarContainerControl3";
            this.explorerBarContainerControl3.Size = new System.Drawing.Size(186, 267);
            this.explorerBarContainerControl3.TabIndex = 4;
            // 
            // ctrlLayout
            // 
            this.ctrlLayout.AllowDrop = true;
            this.ctrlLayout.BackColor = System.Drawing.Color.White;
            this.ctrlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlLayout.EditMode = ZalmeLin.TemplateManagement.LayoutControl.LayoutEditMode.ReadWrite;
            this.ctrlLayout.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ctrlLayout.Location = new System.Drawing.Point(0, 0);
            this.ctrlLayout.Name = "ctrlLayout";
            this.ctrlLayout.Root = null;
            this.ctrlLayout.SelectedItem = null;
            this.ctrlLayout.Size = new System.Drawing.Size(186, 267);
            this.ctrlLayout.StretchMode = ZalmeLin.TemplateManagement.LayoutControl.LayoutStretchMode.ByHeight;
            this.ctrlLayout.TabIndex = 1;
            this.ctrlLayout.TabStop = false;
            this.ctrlLayout.ZoomFactor = 1.000000F;
            // 
            // expRigthTaskBar
            // 
            this.expRigthTaskBar.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(213)), ((System.Byte)(228)));
            this.expRigthTaskBar.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(148)), ((System.Byte)(177)), ((System.Byte)(207)));
            this.expRigthTaskBar.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.None;
            this.expRigthTaskBar.Controls.Add(this.explorerBarContainerControl2);
            this.expRigthTaskBar.Controls.Add(this.explorerBarContainerControl3);
            this.expRigthTaskBar.Controls.Add(this.explorerBarContainerControl5);
            this.expRigthTaskBar.Dock = System.Windows.Forms.DockStyle.Fill;
            webInformationGroup.Container = true;
            webInformationGroup.ContainerControl = this.explorerBarContainerControl2;
            webInformationGroup.ContainerHeight = 103;
            webInformationGroup.Expandable = false;
            webInformationGroup.Key = "Web Page Actions";
            webInformationGroup.Text = "Web Page Actions";
            webPropertyGroup.Container = true;
            webPropertyGroup.ContainerControl = this.explorerBarContainerControl5;
            webPropertyGroup.ContainerHeight = 42;
            webPropertyGroup.Expandable = false;
            webPropertyGroup.Key = "Page Properties";
            webPropertyGroup.Text = "Page Properties";
            layoutGroup.Container = true;
            layoutGroup.ContainerControl = this.explorerBarContainerControl3;
            layoutGroup.ContainerHeight = 268;
            layoutGroup.Expandable = false;
            layoutGroup.Key = "Page Editor";
            layoutGroup.Text = "Page Editor";
            this.expRigthTaskBar.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
            webInformationGroup,
            webPropertyGroup,
            layoutGroup});
            this.expRigthTaskBar.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(246)), ((System.Byte)(249)));
            this.expRigthTaskBar.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(196)), ((System.Byte)(214)));
            this.expRigthTaskBar.GroupsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(46)), ((System.Byte)(71)), ((System.Byte)(95)));
            this.expRigthTaskBar.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.Top;
            this.expRigthTaskBar.ItemsFormatStyle.BackColor = System.Drawing.Color.White;
            this.expRigthTaskBar.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.expRigthTaskBar.Location = new System.Drawing.Point(0, 0);
            this.expRigthTaskBar.Name = "expRigthTaskBar";
            this.expRigthTaskBar.Selectable = false;
            this.expRigthTaskBar.Size = new System.Drawing.Size(200, 560);
            this.expRigthTaskBar.TabIndex = 1;
            this.expRigthTaskBar.Text = "explorerBar1";
            this.expRigthTaskBar.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
            this.expRigthTaskBar.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2003;
            // 
            // WebpageEditorPartRight
            // 
            this.Controls.Add(this.expRigthTaskBar);
            this.Name = "WebpageEditorPartRight";
            this.Size = new System.Drawing.Size(200, 560);
            this.explorerBarContainerControl2.ResumeLayout(false);
            this.explorerBarContainerControl5.ResumeLayout(false);
            this.explorerBarContainerControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expRigthTaskBar)).EndInit();
            this.expRigthTaskBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Base bindings are set up first. The third arguments are member names passed as strings,
        /// so the compiler does not check them against the members they refer to.
        /// </summary>
        protected override void BindControls()
        {
            base.BindControls();

            #region Binding Content

            BindMember(
                this.llChangePageLayout, "LinkClicked", "ChangePageLayout");

            BindMember(
                this.llAddRemoveContentBlock, "LinkClicked", "AddRemoveContentBlock");

            BindMember(
                this.llPreview, "LinkClicked", "PreviewWebpage");


            // Root is bound as a list, so the WebpageContent blocks are converted into layout
            // items through the shared formatter.
            BindListProperty(
                ctrlLayout, "Root", "WebpageContent", webpageContentFormatter);

            BindProperty(
                ctrlLayout, "SelectedItem", "SelectedContentBlock", webpageContentFormatter);

            #endregion

            #region Binding wegpage name

            // The designer limits ebTitle to 30 characters, so any title typed here reaches
            // WebpageTitle with at most that length.
            BindMember(ebTitle, "Text", "WebpageTitle");

            #endregion

            // The controller in WebpageEditorTask.cs declares an event with this same name and
            // raises it from OnActivated; this binding joins that event to the method below.
            BindMember(this, "MoveFocusToPageName");
        }

        #region MoveFocusToPageName

        /// <summary>
        /// The name box receives the focus when the bound MoveFocusToPageName is triggered.
        /// </summary>
        public void MoveFocusToPageName()
        {
            this.ebTitle.Focus();
        }

        #endregion
    }
}
