/*
 * Builds a right-hand explorer bar with two non-expandable groups: page action links and a page
 * layout editor. BindControls maps each link's click to a named member of the bound source. It
 * also shows the source's WebpageContent and selected block in the layout control.
 */
using System.Windows.Forms;
using ZalmeLin.Framework.Binding;
using ZalmeLin.TemplateManagement.LayoutControl;
using ZalmeLin.Framework.EditFlow;
namespace ZalmeLin.WebsiteManagement.WebpagePreview {
	public class WebpagePreviewPartRight : UiPart {
		private Janus.Windows.ExplorerBar.ExplorerBar ebRightNavigation;
		private ZalmeLin.Framework.Components.LinkLabelEx llAddRemoveContentBlock;
		private ZalmeLin.Framework.Components.LinkLabelEx llChangePageLayout;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl containerWebsiteActions;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl containrePageEditor;
		private ZalmeLin.Framework.Components.LinkLabelEx llRenamePage;
		private System.Windows.Forms.Panel pnlHr;
		private ZalmeLin.TemplateManagement.LayoutControl.LayoutControl ctrlLayout;
		private ZalmeLin.Framework.Components.LinkLabelEx llPreview;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// One formatter instance serves both the Root list binding and the SelectedItem binding,
		/// so the tree items and the selection go through the same conversion.
		/// </summary>
		private IItemsCollectionFormatter webpageContentFormatter = new ContentBlockToLayoutItemFormatter(true);

		public WebpagePreviewPartRight() {
			InitializeComponent();
		}


		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebpagePreviewPartRight));
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup3 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			this.containerWebsiteActions = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.pnlHr = new System.Windows.Forms.Panel();
			this.llPreview = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.llAddRemoveContentBlock = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.llChangePageLayout = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.llRenamePage = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.containrePageEditor = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.ctrlLayout = new ZalmeLin.TemplateManagement.LayoutControl.LayoutControl();
			this.ebRightNavigation = new Janus.Windows.ExplorerBar.ExplorerBar();
			this.containerWebsiteActions.SuspendLayout();
			this.containrePageEditor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ebRightNavigation)).BeginInit();
			this.ebRightNavigation.SuspendLayout();
			this.SuspendLayout();

			this.containerWebsiteActions.BackColor = System.Drawing.Color.White;
			this.containerWebsiteActions.Controls.Add(this.pnlHr);
			this.containerWebsiteActions.Controls.Add(this.llPreview);
			this.containerWebsiteActions.Controls.Add(this.llAddRemoveContentBlock);
			this.containerWebsiteActions.Controls.Add(this.llChangePageLayout);
			this.containerWebsiteActions.Controls.Add(this.llRenamePage);
			this.containerWebsiteActions.Location = new System.Drawing.Point(7, 26);
			this.containerWebsiteActions.Name = "containerWebsiteActions";
			this.containerWebsiteActions.Size = new System.Drawing.Size(186, 134);
			this.containerWebsiteActions.TabIndex = 0;

			this.pnlHr.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.pnlHr.BackColor = System.Drawing.Color.Silver;
			this.pnlHr.Location = new System.Drawing.Point(8, 97);
			this.pnlHr.Name = "pnlHr";
			this.pnlHr.Size = new System.Drawing.Size(169, 2);
			this.pnlHr.TabIndex = 3;

			this.llPreview.ActiveLinkColor = System.Drawing.Color.Red;
			this.llPreview.AutoSize = true;
			this.llPreview.BackColor = System.Drawing.Color.Transparent;
			this.llPreview.DisabledLinkColor = System.Drawing.Color.FromArgb(57, 77, 106);
			this.llPreview.Image = ((System.Drawing.Image)(resources.GetObject("llPreview.Image")));
			this.llPreview.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.AboveTextStart;
			this.llPreview.ImageSize = new System.Drawing.Size(16, 16);
			this.llPreview.ImageTextSpacing = 3;
			this.llPreview.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
			this.llPreview.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.llPreview.LinkColor = System.Drawing.Color.FromArgb(44, 97, 154);
			this.llPreview.LinkText = "Preview Page in Browser";
			this.llPreview.Location = new System.Drawing.Point(8, 106);
			this.llPreview.Name = "llPreview";
			this.llPreview.Size = new System.Drawing.Size(143, 17);
			this.llPreview.TabIndex = 4;
			this.llPreview.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.AboveTextStart;
			this.llPreview.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);

			this.llAddRemoveContentBlock.ActiveLinkColor = System.Drawing.Color.Red;
			this.llAddRemoveContentBlock.AutoSize = true;
			this.llAddRemoveContentBlock.BackColor = System.Drawing.Color.Transparent;
			this.llAddRemoveContentBlock.DisabledLinkColor = System.Drawing.Color.FromArgb(143, 140, 127);
			this.llAddRemoveContentBlock.Image = ((System.Drawing.Image)(resources.GetObject("llAddContentBlock.Image")));
			this.llAddRemoveContentBlock.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.AboveTextStart;
			this.llAddRemoveContentBlock.ImageSize = new System.Drawing.Size(16, 16);
			this.llAddRemoveContentBlock.ImageTextSpacing = 3;
			this.llAddRemoveContentBlock.LinkArea = new System.Windows.Forms.LinkArea(0, 23);
			this.llAddRemoveContentBlock.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.llAddRemoveContentBlock.LinkColor = System.Drawing.Color.FromArgb(44, 97, 154);
			this.llAddRemoveContentBlock.LinkText = "Add/Remove Page Section";
			this.llAddRemoveContentBlock.Location = new System.Drawing.Point(8, 40);
			this.llAddRemoveContentBlock.Name = "llAddRemoveContentBlock";
			this.llAddRemoveContentBlock.Size = new System.Drawing.Size(152, 17);
			this.llAddRemoveContentBlock.TabIndex = 1;
			this.llAddRemoveContentBlock.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.AboveTextStart;
			this.llAddRemoveContentBlock.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);

			this.llChangePageLayout.ActiveLinkColor = System.Drawing.Color.Red;
			this.llChangePageLayout.AutoSize = true;
			this.llChangePageLayout.BackColor = System.Drawing.Color.Transparent;
			this.llChangePageLayout.DisabledLinkColor = System.Drawing.Color.FromArgb(143, 140, 127);
			this.llChangePageLayout.Image = ((System.Drawing.Image)(resources.GetObject("llChangePageLayout.Image")));
			this.llChangePageLayout.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.AboveTextStart;
			this.llChangePageLayout.ImageSize = new System.Drawing.Size(16, 16);
			this.llChangePageLayout.ImageTextSpacing = 3;
			this.llChangePageLayout.LinkArea = new System.Windows.Forms.LinkArea(0, 18);
			this.llChangePageLayout.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.llChangePageLayout.LinkColor = System.Drawing.Color.FromArgb(44, 97, 154);
			this.llChangePageLayout.LinkText = "Change Page Layout";
			this.llChangePageLayout.Location = new System.Drawing.Point(8, 72);
			this.llChangePageLayout.Name = "llChangePageLayout";
			this.llChangePageLayout.Size = new System.Drawing.Size(123, 17);
			this.llChangePageLayout.TabIndex = 2;
			this.llChangePageLayout.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.AboveTextStart;
			this.llChangePageLayout.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);

			this.llRenamePage.ActiveLinkColor = System.Drawing.Color.Red;
			this.llRenamePage.AutoSize = true;
			this.llRenamePage.BackColor = System.Drawing.Color.Transparent;
			this.llRenamePage.DisabledLinkColor = System.Drawing.Color.FromArgb(13, 28, 43);
			this.llRenamePage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.llRenamePage.ForeColor = System.Drawing.Color.White;
			this.llRenamePage.Image = ((System.Drawing.Image)(resources.GetObject("llRenamePage.Image")));
			this.llRenamePage.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.AboveTextStart;
			this.llRenamePage.ImageSize = new System.Drawing.Size(16, 16);
			this.llRenamePage.ImageTextSpacing = 3;
			this.llRenamePage.LinkArea = new System.Windows.Forms.LinkArea(0, 11);
			this.llRenamePage.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.llRenamePage.LinkColor = System.Drawing.Color.FromArgb(44, 97, 154);
			this.llRenamePage.LinkText = "Rename Page";
			this.llRenamePage.Location = new System.Drawing.Point(8, 8);
			this.llRenamePage.Name = "llRenamePage";
			this.llRenamePage.Size = new System.Drawing.Size(89, 17);
			this.llRenamePage.TabIndex = 0;
			this.llRenamePage.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.AboveTextStart;
			this.llRenamePage.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);

			this.containrePageEditor.BackColor = System.Drawing.Color.White;
			this.containrePageEditor.Controls.Add(this.ctrlLayout);
			this.containrePageEditor.Location = new System.Drawing.Point(7, 191);
			this.containrePageEditor.Name = "containrePageEditor";
			this.containrePageEditor.Size = new System.Drawing.Size(186, 329);
			this.containrePageEditor.TabIndex = 200;

			this.ctrlLayout.AllowDrop = true;
			this.ctrlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlLayout.EditMode = ZalmeLin.TemplateManagement.LayoutControl.LayoutEditMode.LayoutView;
			this.ctrlLayout.Location = new System.Drawing.Point(0, 0);
			this.ctrlLayout.Name = "ctrlLayout";
			this.ctrlLayout.Root = null;
			this.ctrlLayout.SelectedItem = null;
			this.ctrlLayout.Size = new System.Drawing.Size(186, 329);
			this.ctrlLayout.StretchMode = ZalmeLin.TemplateManagement.LayoutControl.LayoutStretchMode.Stretch;
			this.ctrlLayout.TabIndex = 1;
			this.ctrlLayout.ZoomFactor = 1F;

			this.ebRightNavigation.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(200, 213, 228);
			this.ebRightNavigation.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(148, 177, 207);
			this.ebRightNavigation.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.SingleLine;
			this.ebRightNavigation.Controls.Add(this.containrePageEditor);
			this.ebRightNavigation.Controls.Add(this.containerWebsiteActions);
			this.ebRightNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ebRightNavigation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			explorerBarGroup1.Container = true;
			explorerBarGroup1.ContainerControl = this.containerWebsiteActions;
			explorerBarGroup1.ContainerHeight = 135;
			explorerBarGroup1.Expandable = false;
			explorerBarGroup1.Key = "Web Page Actions";
			explorerBarGroup1.Text = "Web Page Actions";
			explorerBarGroup3.Container = true;
			explorerBarGroup3.ContainerControl = this.containrePageEditor;
			explorerBarGroup3.ContainerHeight = 330;
			explorerBarGroup3.Expandable = false;
			explorerBarGroup3.Key = "Page Layout";
			explorerBarGroup3.Text = "Page Editor";
			this.ebRightNavigation.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] { explorerBarGroup1, explorerBarGroup3 });
			this.ebRightNavigation.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 246, 249);
			this.ebRightNavigation.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(179, 196, 214);
			this.ebRightNavigation.GroupsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(46, 71, 95);
			this.ebRightNavigation.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.Bottom;
			this.ebRightNavigation.ItemsFormatStyle.BackColor = System.Drawing.Color.White;
			this.ebRightNavigation.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.White;
			this.ebRightNavigation.Location = new System.Drawing.Point(0, 0);
			this.ebRightNavigation.Name = "ebRightNavigation";
			this.ebRightNavigation.Selectable = false;
			this.ebRightNavigation.Size = new System.Drawing.Size(200, 528);
			this.ebRightNavigation.TabIndex = 28;
			this.ebRightNavigation.Text = "explorerBar2";
			this.ebRightNavigation.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
			this.ebRightNavigation.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.ExplorerWithText;
			this.Controls.Add(this.ebRightNavigation);
			this.Name = "RightHandActions";
			this.Size = new System.Drawing.Size(200, 528);
			this.containerWebsiteActions.ResumeLayout(false);
			this.containrePageEditor.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ebRightNavigation)).EndInit();
			this.ebRightNavigation.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void BindControls() {
			base.BindControls();

			// Each link's LinkClicked event is mapped by name to a member of the bound source, and
			// this class holds no click handler of its own.
			base.BindMember(llPreview, "LinkClicked", "PreviewWebpage");
			base.BindMember(llChangePageLayout, "LinkClicked", "ChangePageLayout");
			base.BindMember(llAddRemoveContentBlock, "LinkClicked", "AddRemoveContentBlock");

			base.BindListProperty(ctrlLayout, "Root", "WebpageContent", webpageContentFormatter);
			base.BindProperty(ctrlLayout, "SelectedItem", "SelectedContentBlock", webpageContentFormatter);

			base.BindMember(llRenamePage, "LinkClicked", "RenamePage");
			
		}
	}
}
