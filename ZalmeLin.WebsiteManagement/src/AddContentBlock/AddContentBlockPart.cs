/*
 * A UI part for adding, moving and removing page sections. The left tree lists the available
 * content blocks. Pressing on one turns it into a LayoutItem, using the same formatter that fills
 * the layout, and starts a Copy drag onto the LayoutControl. BindControls binds the control's Root
 * to the controller's WebpageContent and sends its insert, remove and move events to controller
 * members. AfterUpdateControls hands the controller to the trash control as its
 * AddRemoveContentBlockTask.
 */
using System;
using System.Windows.Forms;

using Janus.Windows.ExplorerBar;

using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.EventBridge;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.Binding.ControlsRender;

using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.TemplateManagement.LayoutControl;

namespace ZalmeLin.WebsiteManagement.AddContentBlock
{
	/// <summary>
	/// Zusammenfassung für AddContentBlockPage.
	/// </summary>
	public class AddContentBlockPart : UiPart
	{
		#region Controls
		private ZalmeLin.Framework.Components.ButtonBarEx bbButtons;
		private System.Windows.Forms.Panel pnlRightTaskBar;
		private Janus.Windows.ExplorerBar.ExplorerBar explorerBar1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlContent;
		private System.Windows.Forms.Splitter spltRight;
		private System.Windows.Forms.Panel pnlLeftPart;
		private System.Windows.Forms.Splitter spltLeft;
		private System.Windows.Forms.Panel pnlContentTop;
		private System.Windows.Forms.Panel pnlRightTop;
		private System.Windows.Forms.Label lblWebsiteStructure;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl1;
		private System.Windows.Forms.Label lblHelp;
		private System.Windows.Forms.Label label3;
		private ZalmeLin.Framework.Components.TreeViewEx tvContenBlockPatternList;
		private ContentBlockTrash ctrlContentBlockTrash;
		private Janus.Windows.ExplorerBar.ExplorerBar expLeftPart;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl2;
		private System.Windows.Forms.Panel pnlGarbagePanel;
		private ZalmeLin.TemplateManagement.LayoutControl.LayoutControl lcWebpageContent;
		private System.Windows.Forms.Panel pnlInfoBackground;
		private System.Windows.Forms.Label lblPageLayout;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList llContentBlockIcons;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		#endregion

		#region ContentFormatters
		private IItemsCollectionFormatter contentBlockPatternsFormatter;
		/// <summary>
		/// Used both to build Root from WebpageContent and to turn dragged blocks into layout
		/// items, so new and placed sections come from the same conversion.
		/// </summary>
		private IItemsCollectionFormatter webpageContentFormatter = new ContentBlockToLayoutItemFormatter(true);
		#endregion
		
		#region ctor, Dispose
		/// <summary>
		/// Constructor
		/// </summary>
		public AddContentBlockPart()
		{
			InitializeComponent();
            // Replaces the Preview mode set by InitializeComponent; Design and Structure both
            // allow drag editing in LayoutControl.
            this.lcWebpageContent.EditMode = Website.DeveloperMode ? LayoutEditMode.Design : LayoutEditMode.Structure;
		}

		/// <summary>
		/// Bereinigung
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Widows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddContentBlockPart));
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup2 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup3 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
            this.explorerBarContainerControl2 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.tvContenBlockPatternList = new ZalmeLin.Framework.Components.TreeViewEx();
            this.llContentBlockIcons = new System.Windows.Forms.ImageList(this.components);
            this.explorerBarContainerControl1 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.pnlInfoBackground = new System.Windows.Forms.Panel();
            this.lblHelp = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.explorerBarContainerControl3 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.bbButtons = new ZalmeLin.Framework.Components.ButtonBarEx();
            this.spltRight = new System.Windows.Forms.Splitter();
            this.pnlLeftPart = new System.Windows.Forms.Panel();
            this.expLeftPart = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.pnlRightTop = new System.Windows.Forms.Panel();
            this.lblWebsiteStructure = new System.Windows.Forms.Label();
            this.pnlRightTaskBar = new System.Windows.Forms.Panel();
            this.explorerBar1 = new Janus.Windows.ExplorerBar.ExplorerBar();
            this.spltLeft = new System.Windows.Forms.Splitter();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.lcWebpageContent = new ZalmeLin.TemplateManagement.LayoutControl.LayoutControl();
            this.pnlGarbagePanel = new System.Windows.Forms.Panel();
            this.ctrlContentBlockTrash = new ZalmeLin.WebsiteManagement.AddContentBlock.ContentBlockTrash();
            this.pnlContentTop = new System.Windows.Forms.Panel();
            this.lblPageLayout = new System.Windows.Forms.Label();
            this.explorerBarContainerControl2.SuspendLayout();
            this.explorerBarContainerControl1.SuspendLayout();
            this.pnlInfoBackground.SuspendLayout();
            this.explorerBarContainerControl3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlLeftPart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expLeftPart)).BeginInit();
            this.expLeftPart.SuspendLayout();
            this.pnlRightTop.SuspendLayout();
            this.pnlRightTaskBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.explorerBar1.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.pnlGarbagePanel.SuspendLayout();
            this.pnlContentTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // explorerBarContainerControl2
            // 
            this.explorerBarContainerControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.explorerBarContainerControl2.BackColor = System.Drawing.SystemColors.Window;
            this.explorerBarContainerControl2.Controls.Add(this.tvContenBlockPatternList);
            this.explorerBarContainerControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.explorerBarContainerControl2.Location = new System.Drawing.Point(7, 26);
            this.explorerBarContainerControl2.Name = "explorerBarContainerControl2";
            this.explorerBarContainerControl2.Size = new System.Drawing.Size(218, 462);
            this.explorerBarContainerControl2.TabIndex = 0;
            // 
            // tvContenBlockPatternList
            // 
            this.tvContenBlockPatternList.AutoStartDrag = false;
            this.tvContenBlockPatternList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvContenBlockPatternList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvContenBlockPatternList.HideSelection = false;
            this.tvContenBlockPatternList.ImageList = this.llContentBlockIcons;
            this.tvContenBlockPatternList.LazyReading = false;
            this.tvContenBlockPatternList.Location = new System.Drawing.Point(0, 0);
            this.tvContenBlockPatternList.Name = "tvContenBlockPatternList";
            this.tvContenBlockPatternList.Size = new System.Drawing.Size(218, 462);
            this.tvContenBlockPatternList.TabIndex = 0;
            this.tvContenBlockPatternList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvPageList_MouseDown);
            // 
            // llContentBlockIcons
            // 
            this.llContentBlockIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.llContentBlockIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.llContentBlockIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("llContentBlockIcons.ImageStream")));
            this.llContentBlockIcons.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // explorerBarContainerControl1
            // 
            this.explorerBarContainerControl1.Controls.Add(this.pnlInfoBackground);
            this.explorerBarContainerControl1.Location = new System.Drawing.Point(7, 6);
            this.explorerBarContainerControl1.Name = "explorerBarContainerControl1";
            this.explorerBarContainerControl1.Size = new System.Drawing.Size(210, 154);
            this.explorerBarContainerControl1.TabIndex = 1;
            // 
            // pnlInfoBackground
            // 
            this.pnlInfoBackground.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(227)), ((System.Byte)(231)), ((System.Byte)(236)));
            this.pnlInfoBackground.Controls.Add(this.lblHelp);
            this.pnlInfoBackground.Controls.Add(this.label3);
            this.pnlInfoBackground.Controls.Add(this.label1);
            this.pnlInfoBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfoBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlInfoBackground.Name = "pnlInfoBackground";
            this.pnlInfoBackground.Size = new System.Drawing.Size(210, 154);
            this.pnlInfoBackground.TabIndex = 0;
            // 
            // lblHelp
            // 
            this.lblHelp.BackColor = System.Drawing.Color.Transparent;
            this.lblHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblHelp.ForeColor = System.Drawing.Color.Black;
            this.lblHelp.Location = new System.Drawing.Point(40, 17);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(160, 64);
            this.lblHelp.TabIndex = 1;
            this.lblHelp.Text = "Tip: To add a new page section, please select the section then drag and drop to t" +
                "he appropriate place on the page layout.";
            this.lblHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(193)), ((System.Byte)(212)));
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(16, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 124);
            this.label3.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(40, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 56);
            this.label1.TabIndex = 2;
            this.label1.Text = "If you would like to delete a section just drag and drop the section from the pag" +
                "e layout to the recycle bin.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // explorerBarContainerControl3
            // 
            this.explorerBarContainerControl3.Controls.Add(this.panel1);
            this.explorerBarContainerControl3.Location = new System.Drawing.Point(7, 171);
            this.explorerBarContainerControl3.Name = "explorerBarContainerControl3";
            this.explorerBarContainerControl3.Size = new System.Drawing.Size(210, 159);
            this.explorerBarContainerControl3.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(227)), ((System.Byte)(231)), ((System.Byte)(236)));
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(210, 159);
            this.panel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(40, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 127);
            this.label2.TabIndex = 1;
            this.label2.Text = @"Tip: To change the layout of the page, please select a section to drag and drop to the required place.  Sections are displayed in a group called a Part, which is represented by a mid-blue box.  To move a Part, click on a mid-blue are to drag and drop to the required place.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(193)), ((System.Byte)(212)));
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(16, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 124);
            this.label4.TabIndex = 0;
            // 
            // bbButtons
            // 
            this.bbButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bbButtons.Location = new System.Drawing.Point(0, 520);
            this.bbButtons.Name = "bbButtons";
            this.bbButtons.ResetButton = false;
            this.bbButtons.RevertAllChangesButtonEnabled = true;
            this.bbButtons.Size = new System.Drawing.Size(880, 32);
            this.bbButtons.TabIndex = 100;
            // 
            // spltRight
            // 
            this.spltRight.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(97)), ((System.Byte)(129)), ((System.Byte)(161)));
            this.spltRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.spltRight.Enabled = false;
            this.spltRight.Location = new System.Drawing.Point(653, 0);
            this.spltRight.Name = "spltRight";
            this.spltRight.Size = new System.Drawing.Size(3, 520);
            this.spltRight.TabIndex = 2;
            this.spltRight.TabStop = false;
            // 
            // pnlLeftPart
            // 
            this.pnlLeftPart.Controls.Add(this.expLeftPart);
            this.pnlLeftPart.Controls.Add(this.pnlRightTop);
            this.pnlLeftPart.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftPart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.pnlLeftPart.Location = new System.Drawing.Point(0, 0);
            this.pnlLeftPart.Name = "pnlLeftPart";
            this.pnlLeftPart.Size = new System.Drawing.Size(232, 520);
            this.pnlLeftPart.TabIndex = 0;
            // 
            // expLeftPart
            // 
            this.expLeftPart.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
            this.expLeftPart.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(214)), ((System.Byte)(214)));
            this.expLeftPart.BackgroundThemeStyle = Janus.Windows.ExplorerBar.BackgroundThemeStyle.Office2007;
            this.expLeftPart.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.None;
            this.expLeftPart.Controls.Add(this.explorerBarContainerControl2);
            this.expLeftPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expLeftPart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            explorerBarGroup1.Container = true;
            explorerBarGroup1.ContainerControl = this.explorerBarContainerControl2;
            explorerBarGroup1.ContainerHeight = 463;
            explorerBarGroup1.Expandable = false;
            explorerBarGroup1.Key = "Available Page Sections";
            explorerBarGroup1.Text = "Available Page Sections";
            this.expLeftPart.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
            explorerBarGroup1});
            this.expLeftPart.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(232)), ((System.Byte)(232)));
            this.expLeftPart.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(184)), ((System.Byte)(184)), ((System.Byte)(184)));
            this.expLeftPart.GroupsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(51)), ((System.Byte)(51)));
            this.expLeftPart.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.XPanderTop;
            this.expLeftPart.ItemsFormatStyle.BackColor = System.Drawing.Color.White;
            this.expLeftPart.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.expLeftPart.Location = new System.Drawing.Point(0, 27);
            this.expLeftPart.Name = "expLeftPart";
            this.expLeftPart.Size = new System.Drawing.Size(232, 493);
            this.expLeftPart.TabIndex = 0;
            this.expLeftPart.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
            this.expLeftPart.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2007;
            // 
            // pnlRightTop
            // 
            this.pnlRightTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
            this.pnlRightTop.Controls.Add(this.lblWebsiteStructure);
            this.pnlRightTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRightTop.Location = new System.Drawing.Point(0, 0);
            this.pnlRightTop.Name = "pnlRightTop";
            this.pnlRightTop.Size = new System.Drawing.Size(232, 27);
            this.pnlRightTop.TabIndex = 33;
            this.pnlRightTop.Visible = false;
            // 
            // lblWebsiteStructure
            // 
            this.lblWebsiteStructure.AutoSize = true;
            this.lblWebsiteStructure.BackColor = System.Drawing.Color.Transparent;
            this.lblWebsiteStructure.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblWebsiteStructure.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
            this.lblWebsiteStructure.Location = new System.Drawing.Point(8, 2);
            this.lblWebsiteStructure.Name = "lblWebsiteStructure";
            this.lblWebsiteStructure.Size = new System.Drawing.Size(156, 22);
            this.lblWebsiteStructure.TabIndex = 0;
            this.lblWebsiteStructure.Text = "Webpage Structure";
            this.lblWebsiteStructure.Visible = false;
            // 
            // pnlRightTaskBar
            // 
            this.pnlRightTaskBar.BackColor = System.Drawing.Color.White;
            this.pnlRightTaskBar.Controls.Add(this.explorerBar1);
            this.pnlRightTaskBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightTaskBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.pnlRightTaskBar.Location = new System.Drawing.Point(656, 0);
            this.pnlRightTaskBar.Name = "pnlRightTaskBar";
            this.pnlRightTaskBar.Size = new System.Drawing.Size(224, 520);
            this.pnlRightTaskBar.TabIndex = 24;
            // 
            // explorerBar1
            // 
            this.explorerBar1.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(213)), ((System.Byte)(228)));
            this.explorerBar1.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(170)), ((System.Byte)(204)));
            this.explorerBar1.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.None;
            this.explorerBar1.Controls.Add(this.explorerBarContainerControl1);
            this.explorerBar1.Controls.Add(this.explorerBarContainerControl3);
            this.explorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerBar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            explorerBarGroup2.Container = true;
            explorerBarGroup2.ContainerControl = this.explorerBarContainerControl1;
            explorerBarGroup2.ContainerHeight = 155;
            explorerBarGroup2.Key = "Tip1";
            explorerBarGroup2.ShowGroupCaption = false;
            explorerBarGroup2.Text = "New Group";
            explorerBarGroup3.Container = true;
            explorerBarGroup3.ContainerControl = this.explorerBarContainerControl3;
            explorerBarGroup3.ContainerHeight = 160;
            explorerBarGroup3.Key = "Tip2";
            explorerBarGroup3.ShowGroupCaption = false;
            explorerBarGroup3.Text = "New Group";
            this.explorerBar1.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
            explorerBarGroup2,
            explorerBarGroup3});
            this.explorerBar1.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(246)), ((System.Byte)(249)));
            this.explorerBar1.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.Red;
            this.explorerBar1.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.XPanderTop;
            this.explorerBar1.ItemsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(246)), ((System.Byte)(249)));
            this.explorerBar1.ItemsFormatStyle.BackColorGradient = System.Drawing.Color.Turquoise;
            this.explorerBar1.ItemsFormatStyle.BackgroundGradientMode = Janus.Windows.ExplorerBar.BackgroundGradientMode.Vertical;
            this.explorerBar1.Location = new System.Drawing.Point(0, 0);
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.Selectable = false;
            this.explorerBar1.Size = new System.Drawing.Size(224, 520);
            this.explorerBar1.TabIndex = 0;
            this.explorerBar1.Text = "explorerBar1";
            this.explorerBar1.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
            this.explorerBar1.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2007;
            // 
            // spltLeft
            // 
            this.spltLeft.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
            this.spltLeft.Location = new System.Drawing.Point(232, 0);
            this.spltLeft.Name = "spltLeft";
            this.spltLeft.Size = new System.Drawing.Size(3, 520);
            this.spltLeft.TabIndex = 26;
            this.spltLeft.TabStop = false;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lcWebpageContent);
            this.pnlContent.Controls.Add(this.pnlGarbagePanel);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(235, 27);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(418, 493);
            this.pnlContent.TabIndex = 1;
            // 
            // lcWebpageContent
            // 
            this.lcWebpageContent.AllowDrop = true;
            this.lcWebpageContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.lcWebpageContent.EditMode = ZalmeLin.TemplateManagement.LayoutControl.LayoutEditMode.Preview;
            this.lcWebpageContent.Location = new System.Drawing.Point(16, 16);
            this.lcWebpageContent.Name = "lcWebpageContent";
            this.lcWebpageContent.Root = null;
            this.lcWebpageContent.Size = new System.Drawing.Size(392, 432);
            this.lcWebpageContent.StretchMode = ZalmeLin.TemplateManagement.LayoutControl.LayoutStretchMode.Proportional;
            this.lcWebpageContent.TabIndex = 0;
            this.lcWebpageContent.TabStop = false;
            this.lcWebpageContent.ZoomFactor = 1F;
            // 
            // pnlGarbagePanel
            // 
            this.pnlGarbagePanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
            this.pnlGarbagePanel.Controls.Add(this.ctrlContentBlockTrash);
            this.pnlGarbagePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlGarbagePanel.DockPadding.All = 5;
            this.pnlGarbagePanel.Location = new System.Drawing.Point(0, 455);
            this.pnlGarbagePanel.Name = "pnlGarbagePanel";
            this.pnlGarbagePanel.Size = new System.Drawing.Size(418, 38);
            this.pnlGarbagePanel.TabIndex = 1;
            // 
            // ctrlContentBlockTrash
            // 
            this.ctrlContentBlockTrash.AddRemoveContentBlockTask = null;
            this.ctrlContentBlockTrash.AllowDrop = true;
            this.ctrlContentBlockTrash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlContentBlockTrash.BackColor = System.Drawing.Color.Transparent;
            this.ctrlContentBlockTrash.Location = new System.Drawing.Point(377, 3);
            this.ctrlContentBlockTrash.Name = "ctrlContentBlockTrash";
            this.ctrlContentBlockTrash.Size = new System.Drawing.Size(32, 32);
            this.ctrlContentBlockTrash.TabIndex = 0;
            this.ctrlContentBlockTrash.TabStop = false;
            // 
            // pnlContentTop
            // 
            this.pnlContentTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
            this.pnlContentTop.Controls.Add(this.lblPageLayout);
            this.pnlContentTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContentTop.Location = new System.Drawing.Point(235, 0);
            this.pnlContentTop.Name = "pnlContentTop";
            this.pnlContentTop.Size = new System.Drawing.Size(418, 27);
            this.pnlContentTop.TabIndex = 0;
            // 
            // lblPageLayout
            // 
            this.lblPageLayout.AutoSize = true;
            this.lblPageLayout.BackColor = System.Drawing.Color.Transparent;
            this.lblPageLayout.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.lblPageLayout.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(231)), ((System.Byte)(237)));
            this.lblPageLayout.Location = new System.Drawing.Point(8, 6);
            this.lblPageLayout.Name = "lblPageLayout";
            this.lblPageLayout.Size = new System.Drawing.Size(88, 19);
            this.lblPageLayout.TabIndex = 0;
            this.lblPageLayout.Text = "Page Layout";
            // 
            // AddContentBlockPage
            // 
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlContentTop);
            this.Controls.Add(this.spltLeft);
            this.Controls.Add(this.spltRight);
            this.Controls.Add(this.pnlLeftPart);
            this.Controls.Add(this.pnlRightTaskBar);
            this.Controls.Add(this.bbButtons);
            this.Name = "AddContentBlockPage";
            this.Size = new System.Drawing.Size(880, 552);
            this.explorerBarContainerControl2.ResumeLayout(false);
            this.explorerBarContainerControl1.ResumeLayout(false);
            this.pnlInfoBackground.ResumeLayout(false);
            this.explorerBarContainerControl3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlLeftPart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expLeftPart)).EndInit();
            this.expLeftPart.ResumeLayout(false);
            this.pnlRightTop.ResumeLayout(false);
            this.pnlRightTaskBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.explorerBar1.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlGarbagePanel.ResumeLayout(false);
            this.pnlContentTop.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #region UiPart-Overrides
        protected override void BindControls()
		{
			base.BindControls();

			// Takes the controller's AvailableContentBlocks, so it is built at bind time.
			contentBlockPatternsFormatter = new ObjectToTreeNodeItemFormatter(
				new ContentBlockDisplayNameRender(Controller.AvailableContentBlocks), true);

			BindListProperty(lcWebpageContent, "Root", "WebpageContent", webpageContentFormatter);
			// Insert and remove notifications reach the controller's InsertContentBlock and
			// RemoveContentBlock, with their arguments converted through AnythingToEventArgs.
			BindEvent(lcWebpageContent, "InsertItem", "InsertContentBlock", typeof(AnythingToEventArgs));
			BindEvent(lcWebpageContent, "RemoveItem", "RemoveContentBlock", typeof(AnythingToEventArgs));
			// A moved section's remove and insert come between these two calls, so the controller
			// is told where a move begins and ends.
			BindMember(lcWebpageContent, "BeginMoveItem", "BeginMoveContentBlock");
			BindMember(lcWebpageContent, "EndMoveItem",	"EndMoveContentBlock");

			BindListProperty(tvContenBlockPatternList, "Nodes", "AvailableContentBlocks", contentBlockPatternsFormatter);
			// Node selection store and restore are tied to the controller's notifications before
			// and after the available list changes.
			BindMember(tvContenBlockPatternList, "StoreNodeSelection", "BeforeAvailableContentBlocksChanged");
			BindMember(tvContenBlockPatternList, "RestoreNodeSelection", "AfterAvailableContentBlocksChanged");
		}
		
		protected override void AfterUpdateControls()
		{
			base.AfterUpdateControls();

			// Set here because the designer leaves it null.
			ctrlContentBlockTrash.AddRemoveContentBlockTask = this.Controller;

			tvContenBlockPatternList.ExpandAll();

			// Selects the first node only when the list is not empty.
			if (tvContenBlockPatternList.Nodes.Count > 0)
			{
				tvContenBlockPatternList.SelectedNode = tvContenBlockPatternList.Nodes[0];
			}
		}
		
		private void lvPageList_MouseDown(object sender, MouseEventArgs e)
		{
			System.Windows.Forms.TreeNode node = tvContenBlockPatternList.GetNodeAt(e.X, e.Y);
			// Selects whatever is under the pointer, which clears the selection on empty space;
			// only a node that parses to an IContentBlock starts a drag.
			tvContenBlockPatternList.SelectedNode = node;

			if (tvContenBlockPatternList.SelectedNode != null)
			{
				object draggedInstance = contentBlockPatternsFormatter.Parse(tvContenBlockPatternList.SelectedNode);

				if (draggedInstance is IContentBlock)
				{
					IContentBlock draggedContentBlock = (IContentBlock)draggedInstance;
					// A new layout item that does not yet belong to the tree; LayoutControl's
					// DragOver accepts the Copy effect when the drop is valid.
					LayoutItem draggedItem = (LayoutItem)webpageContentFormatter.Format(draggedContentBlock);
					tvContenBlockPatternList.DoDragDrop(draggedItem, DragDropEffects.Copy);
				}
			}
		}

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            System.Drawing.Size size = explorerBarContainerControl2.Size;
            // Stretches the tree's container to the bottom of the explorer bar, leaving a gap
            // equal to its left offset; for example, a client height of 493, Top 26 and Left 7
            // give 460.
            size.Height = expLeftPart.ClientSize.Height - explorerBarContainerControl2.Top - explorerBarContainerControl2.Left;
            explorerBarContainerControl2.Size = size;

            RestoreControlLayout();
        }

		/// <summary>
		/// The cast fails if GetController returns anything other than an AddContentBlockTask.
		/// </summary>
		protected AddContentBlockTask Controller
		{
			get { return (AddContentBlockTask)GetController(); }
		}
        #endregion
	}
}
