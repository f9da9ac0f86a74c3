/*
 * A WinForms user control that shows the website's pages as a tree on the left and gives a task
 * named panels to fill with its other UI parts. The tree is bound by property and event names to
 * the task through a formatter that maps pages to tree nodes and back. Clicks on the context menu,
 * keyboard shortcuts and ExecuteCommand calls all pass through one dispatcher. The dispatcher
 * activates the task, recomputes which paste, cut and copy items are enabled from the selected
 * page and the buffered page, and forwards the action to the task only if its item is enabled. The
 * node of the most recently cut page is drawn in italic and remembered, so the mark moves when
 * another page is cut.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.EventBridge;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.WebsiteManagement.WebsitePagesEditor
{
	/// <summary>
	/// The WebsitePagesEditorPart class.
	/// </summary>
	public class WebsitePagesEditorPart : TaskUiContext, ICommandManagerOwner
	{
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Panel pnlCenter;
		private System.Windows.Forms.Splitter splLeft;
		private System.Windows.Forms.Splitter splRight;
		private Janus.Windows.ButtonBar.ButtonBar bbrLeft;
		private Janus.Windows.ExplorerBar.ExplorerBarContainerControl explorerBarContainerControl3;
		private System.Windows.Forms.Splitter splTop;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The WebsitePagesEditorPart class constructor.
		/// </summary>
		public WebsitePagesEditorPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on the explicit dispose path, not when called
			// from a finalizer.
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			Janus.Windows.ButtonBar.ButtonBarGroup buttonBarGroup1 = new Janus.Windows.ButtonBar.ButtonBarGroup();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebsitePagesEditorPart));
			this.websiteContainerControl = new Janus.Windows.ButtonBar.ButtonBarContainerControl();
			this.tvWebsiteMap = new ZalmeLin.Framework.Components.TreeViewEx();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlTaskTips = new System.Windows.Forms.Panel();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.bbrLeft = new Janus.Windows.ButtonBar.ButtonBar();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.splLeft = new System.Windows.Forms.Splitter();
			this.splRight = new System.Windows.Forms.Splitter();
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.explorerBarContainerControl3 = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.splTop = new System.Windows.Forms.Splitter();
			this.mgrMain = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.cmnWebPage = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.cmdAddPage1 = new Janus.Windows.UI.CommandBars.UICommand("cmdAddPage");
			this.cmdEditPage1 = new Janus.Windows.UI.CommandBars.UICommand("cmdEditPage");
			this.cmdRemovePage1 = new Janus.Windows.UI.CommandBars.UICommand("cmdRemovePage");
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.cmdCutPage1 = new Janus.Windows.UI.CommandBars.UICommand("cmdCutPage");
			this.cmdCopyPage1 = new Janus.Windows.UI.CommandBars.UICommand("cmdCopyPage");
			this.cmdPastePage1 = new Janus.Windows.UI.CommandBars.UICommand("cmdPastePage");
			this.cmdPastePageAsSubpage1 = new Janus.Windows.UI.CommandBars.UICommand("cmdPastePageAsSubpage");
			this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.cmdPreviewInBrowser1 = new Janus.Windows.UI.CommandBars.UICommand("cmdPreviewInBrowser");
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.cmdAddPage = new Janus.Windows.UI.CommandBars.UICommand("cmdAddPage");
			this.cmdEditPage = new Janus.Windows.UI.CommandBars.UICommand("cmdEditPage");
			this.cmdRemovePage = new Janus.Windows.UI.CommandBars.UICommand("cmdRemovePage");
			this.cmdPrevireInBrowser = new Janus.Windows.UI.CommandBars.UICommand("cmdPreviewInBrowser");
			this.cmdCutPage = new Janus.Windows.UI.CommandBars.UICommand("cmdCutPage");
			this.cmdCopyPage = new Janus.Windows.UI.CommandBars.UICommand("cmdCopyPage");
			this.cmdPastePage = new Janus.Windows.UI.CommandBars.UICommand("cmdPastePage");
			this.cmdPastePageAsSubpage = new Janus.Windows.UI.CommandBars.UICommand("cmdPastePageAsSubpage");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.websiteContainerControl.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bbrLeft)).BeginInit();
			this.bbrLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mgrMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmnWebPage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.SuspendLayout();
			// 
			// websiteContainerControl
			// 
			this.websiteContainerControl.Controls.Add(this.tvWebsiteMap);
			this.websiteContainerControl.DockPadding.All = 1;
			this.websiteContainerControl.Location = new System.Drawing.Point(0, 30);
			this.websiteContainerControl.Name = "websiteContainerControl";
			this.websiteContainerControl.Size = new System.Drawing.Size(200, 376);
			this.websiteContainerControl.TabIndex = 2;
			// 
			// tvWebsiteMap
			// 
			this.tvWebsiteMap.AllowDrop = true;
			this.tvWebsiteMap.AutoStartDrag = true;
			this.tvWebsiteMap.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.mgrMain.SetContextMenu(this.tvWebsiteMap, this.cmnWebPage);
			this.tvWebsiteMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvWebsiteMap.ImageIndex = -1;
			this.tvWebsiteMap.LabelEdit = true;
			this.tvWebsiteMap.Location = new System.Drawing.Point(1, 1);
			this.tvWebsiteMap.Name = "tvWebsiteMap";
			this.tvWebsiteMap.SelectedImageIndex = -1;
			this.tvWebsiteMap.Size = new System.Drawing.Size(198, 374);
			this.tvWebsiteMap.TabIndex = 0;
			this.tvWebsiteMap.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvWebsiteMap_KeyDown);
			this.tvWebsiteMap.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvWebsiteMap_BeforeSelect);
			this.tvWebsiteMap.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvWebsiteMap_AfterLabelEdit);
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(39)), ((System.Byte)(84)), ((System.Byte)(129)));
			this.pnlTop.Controls.Add(this.pnlTaskTips);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(744, 32);
			this.pnlTop.TabIndex = 2;
			// 
			// pnlTaskTips
			// 
			this.pnlTaskTips.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlTaskTips.Location = new System.Drawing.Point(544, 0);
			this.pnlTaskTips.Name = "pnlTaskTips";
			this.pnlTaskTips.Size = new System.Drawing.Size(200, 32);
			this.pnlTaskTips.TabIndex = 0;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 440);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(744, 32);
			this.pnlBottom.TabIndex = 3;
			// 
			// pnlLeft
			// 
			this.pnlLeft.BackColor = System.Drawing.Color.White;
			this.pnlLeft.Controls.Add(this.bbrLeft);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 34);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(200, 406);
			this.pnlLeft.TabIndex = 4;
			// 
			// bbrLeft
			// 
			this.bbrLeft.AllowDragGroups = false;
			this.bbrLeft.BorderStyle = Janus.Windows.ButtonBar.BorderStyle.None;
			this.bbrLeft.Controls.Add(this.websiteContainerControl);
			this.bbrLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bbrLeft.DragMode = Janus.Windows.ButtonBar.DragMode.WhenSelected;
			this.bbrLeft.DragStyle = Janus.Windows.ButtonBar.DragStyle.Group;
			this.bbrLeft.FlatBorderColor = System.Drawing.Color.Transparent;
			this.bbrLeft.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bbrLeft.GroupAppearance = Janus.Windows.ButtonBar.GroupAppearance.FlatBorderless;
			buttonBarGroup1.Container = true;
			buttonBarGroup1.ContainerControl = this.websiteContainerControl;
			buttonBarGroup1.Key = "WebsiteMap";
			buttonBarGroup1.Text = "Website Map";
			buttonBarGroup1.TextAlignment = Janus.Windows.ButtonBar.Alignment.Near;
			buttonBarGroup1.View = Janus.Windows.ButtonBar.ButtonBarView.OutlookNavigationPane;
			this.bbrLeft.Groups.AddRange(new Janus.Windows.ButtonBar.ButtonBarGroup[] {
																						  buttonBarGroup1});
			this.bbrLeft.GroupsBackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(198)), ((System.Byte)(223)));
			this.bbrLeft.GroupsFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(38)), ((System.Byte)(84)), ((System.Byte)(128)));
			this.bbrLeft.GroupsFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(140)), ((System.Byte)(165)), ((System.Byte)(191)));
			this.bbrLeft.GroupsFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.bbrLeft.GroupsFormatStyle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.bbrLeft.GroupsFormatStyle.ForeColor = System.Drawing.Color.White;
			this.bbrLeft.HoverGroupFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(140)), ((System.Byte)(165)), ((System.Byte)(191)));
			this.bbrLeft.HoverGroupFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(38)), ((System.Byte)(84)), ((System.Byte)(128)));
			this.bbrLeft.HoverGroupFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.Vertical;
			this.bbrLeft.HoverItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.bbrLeft.HoverItemFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(137)), ((System.Byte)(160)), ((System.Byte)(184)));
			this.bbrLeft.HoverItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.DiagonalRight;
			this.bbrLeft.HoverItemFormatStyle.FontBold = Janus.Windows.ButtonBar.TriState.True;
			this.bbrLeft.HoverItemFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(57)), ((System.Byte)(92)));
			this.bbrLeft.ItemsFormatStyle.FontBold = Janus.Windows.ButtonBar.TriState.True;
			this.bbrLeft.ItemsFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(112)), ((System.Byte)(137)));
			this.bbrLeft.LargeImageSize = new System.Drawing.Size(24, 24);
			this.bbrLeft.Location = new System.Drawing.Point(0, 0);
			this.bbrLeft.Name = "bbrLeft";
			this.bbrLeft.SelectedItemFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(215)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.bbrLeft.SelectedItemFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(137)), ((System.Byte)(160)), ((System.Byte)(184)));
			this.bbrLeft.SelectedItemFormatStyle.BackgroundGradientMode = Janus.Windows.ButtonBar.BackgroundGradientMode.DiagonalRight;
			this.bbrLeft.SelectedItemFormatStyle.FontBold = Janus.Windows.ButtonBar.TriState.True;
			this.bbrLeft.SelectedItemFormatStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(57)), ((System.Byte)(92)));
			this.bbrLeft.SelectionArea = Janus.Windows.ButtonBar.SelectionArea.Group;
			this.bbrLeft.Size = new System.Drawing.Size(200, 406);
			this.bbrLeft.SmallImageSize = new System.Drawing.Size(24, 24);
			this.bbrLeft.TabIndex = 2;
			this.bbrLeft.TabStop = false;
			this.bbrLeft.Text = "Navigation";
			this.bbrLeft.ThemedAreas = Janus.Windows.ButtonBar.ThemedArea.None;
			this.bbrLeft.VisualStyle = Janus.Windows.ButtonBar.VisualStyle.Office2003;
			// 
			// pnlRight
			// 
			this.pnlRight.BackColor = System.Drawing.Color.White;
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Location = new System.Drawing.Point(544, 34);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(200, 406);
			this.pnlRight.TabIndex = 5;
			// 
			// splLeft
			// 
			this.splLeft.Location = new System.Drawing.Point(200, 34);
			this.splLeft.MinSize = 200;
			this.splLeft.Name = "splLeft";
			this.splLeft.Size = new System.Drawing.Size(2, 406);
			this.splLeft.TabIndex = 6;
			this.splLeft.TabStop = false;
			// 
			// splRight
			// 
			this.splRight.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(97)), ((System.Byte)(129)), ((System.Byte)(161)));
			this.splRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.splRight.Location = new System.Drawing.Point(541, 34);
			this.splRight.MinSize = 208;
			this.splRight.Name = "splRight";
			this.splRight.Size = new System.Drawing.Size(3, 406);
			this.splRight.TabIndex = 7;
			this.splRight.TabStop = false;
			// 
			// pnlCenter
			// 
			this.pnlCenter.BackColor = System.Drawing.Color.White;
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCenter.Location = new System.Drawing.Point(202, 34);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(339, 406);
			this.pnlCenter.TabIndex = 8;
			// 
			// explorerBarContainerControl3
			// 
			this.explorerBarContainerControl3.BackColor = System.Drawing.Color.White;
			this.explorerBarContainerControl3.Location = new System.Drawing.Point(7, 26);
			this.explorerBarContainerControl3.Name = "explorerBarContainerControl3";
			this.explorerBarContainerControl3.Size = new System.Drawing.Size(146, 166);
			this.explorerBarContainerControl3.TabIndex = 0;
			// 
			// splTop
			// 
			this.splTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.splTop.Enabled = false;
			this.splTop.Location = new System.Drawing.Point(0, 32);
			this.splTop.Name = "splTop";
			this.splTop.Size = new System.Drawing.Size(744, 2);
			this.splTop.TabIndex = 0;
			this.splTop.TabStop = false;
			// 
			// mgrMain
			// 
			this.mgrMain.BottomRebar = this.BottomRebar1;
			this.mgrMain.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																							this.cmdAddPage,
																							this.cmdEditPage,
																							this.cmdRemovePage,
																							this.cmdPrevireInBrowser,
																							this.cmdCutPage,
																							this.cmdCopyPage,
																							this.cmdPastePage,
																							this.cmdPastePageAsSubpage});
			this.mgrMain.ContainerControl = this;
			this.mgrMain.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
																									this.cmnWebPage});
			this.mgrMain.Id = new System.Guid("966476cb-6407-43ea-a6bf-96ab65023fc9");
			this.mgrMain.LeftRebar = this.LeftRebar1;
			this.mgrMain.RightRebar = this.RightRebar1;
			this.mgrMain.TopRebar = this.TopRebar1;
			// 
			// cmnWebPage
			// 
			this.cmnWebPage.CommandManager = this.mgrMain;
			this.cmnWebPage.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																							   this.cmdAddPage1,
																							   this.cmdEditPage1,
																							   this.cmdRemovePage1,
																							   this.Separator1,
																							   this.cmdCutPage1,
																							   this.cmdCopyPage1,
																							   this.cmdPastePage1,
																							   this.cmdPastePageAsSubpage1,
																							   this.Separator2,
																							   this.cmdPreviewInBrowser1});
			this.cmnWebPage.Key = "cmnWebPage";
			this.cmnWebPage.Popup += new System.EventHandler(this.cmnWebPage_Popup);
			this.cmnWebPage.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.cmnWebPage_CommandClick);
			// 
			// cmdAddPage1
			// 
			this.cmdAddPage1.Key = "cmdAddPage";
			this.cmdAddPage1.Name = "cmdAddPage1";
			// 
			// cmdEditPage1
			// 
			this.cmdEditPage1.Key = "cmdEditPage";
			this.cmdEditPage1.Name = "cmdEditPage1";
			// 
			// cmdRemovePage1
			// 
			this.cmdRemovePage1.Key = "cmdRemovePage";
			this.cmdRemovePage1.Name = "cmdRemovePage1";
			// 
			// Separator1
			// 
			this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator1.Key = "Separator";
			this.Separator1.Name = "Separator1";
			// 
			// cmdCutPage1
			// 
			this.cmdCutPage1.Key = "cmdCutPage";
			this.cmdCutPage1.Name = "cmdCutPage1";
			this.cmdCutPage1.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			// 
			// cmdCopyPage1
			// 
			this.cmdCopyPage1.Key = "cmdCopyPage";
			this.cmdCopyPage1.Name = "cmdCopyPage1";
			this.cmdCopyPage1.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			// 
			// cmdPastePage1
			// 
			this.cmdPastePage1.Key = "cmdPastePage";
			this.cmdPastePage1.Name = "cmdPastePage1";
			this.cmdPastePage1.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			// 
			// cmdPastePageAsSubpage1
			// 
			this.cmdPastePageAsSubpage1.Key = "cmdPastePageAsSubpage";
			this.cmdPastePageAsSubpage1.Name = "cmdPastePageAsSubpage1";
			// 
			// Separator2
			// 
			this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.Separator2.Key = "Separator";
			this.Separator2.Name = "Separator2";
			// 
			// cmdPreviewInBrowser1
			// 
			this.cmdPreviewInBrowser1.Image = ((System.Drawing.Image)(resources.GetObject("cmdPreviewInBrowser1.Image")));
			this.cmdPreviewInBrowser1.Key = "cmdPreviewInBrowser";
			this.cmdPreviewInBrowser1.Name = "cmdPreviewInBrowser1";
			this.cmdPreviewInBrowser1.Text = "Preview in Browser";
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.mgrMain;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 472);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.Size = new System.Drawing.Size(744, 0);
			this.BottomRebar1.TabIndex = 14;
			// 
			// cmdAddPage
			// 
			this.cmdAddPage.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddPage.Image")));
			this.cmdAddPage.Key = "cmdAddPage";
			this.cmdAddPage.Name = "cmdAddPage";
			this.cmdAddPage.Text = "Add Page";
			// 
			// cmdEditPage
			// 
			this.cmdEditPage.Image = ((System.Drawing.Image)(resources.GetObject("cmdEditPage.Image")));
			this.cmdEditPage.Key = "cmdEditPage";
			this.cmdEditPage.Name = "cmdEditPage";
			this.cmdEditPage.Text = "Edit Page";
			// 
			// cmdRemovePage
			// 
			this.cmdRemovePage.Image = ((System.Drawing.Image)(resources.GetObject("cmdRemovePage.Image")));
			this.cmdRemovePage.Key = "cmdRemovePage";
			this.cmdRemovePage.Name = "cmdRemovePage";
			this.cmdRemovePage.Text = "Delete Page";
			// 
			// cmdPrevireInBrowser
			// 
			this.cmdPrevireInBrowser.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrevireInBrowser.Image")));
			this.cmdPrevireInBrowser.Key = "cmdPreviewInBrowser";
			this.cmdPrevireInBrowser.Name = "cmdPrevireInBrowser";
			this.cmdPrevireInBrowser.Text = "Preview in browser";
			// 
			// cmdCutPage
			// 
			this.cmdCutPage.Image = ((System.Drawing.Image)(resources.GetObject("cmdCutPage.Image")));
			this.cmdCutPage.Key = "cmdCutPage";
			this.cmdCutPage.Name = "cmdCutPage";
			this.cmdCutPage.Text = "Cut Page";
			// 
			// cmdCopyPage
			// 
			this.cmdCopyPage.Image = ((System.Drawing.Image)(resources.GetObject("cmdCopyPage.Image")));
			this.cmdCopyPage.Key = "cmdCopyPage";
			this.cmdCopyPage.Name = "cmdCopyPage";
			this.cmdCopyPage.Text = "Copy Page";
			// 
			// cmdPastePage
			// 
			this.cmdPastePage.Key = "cmdPastePage";
			this.cmdPastePage.Name = "cmdPastePage";
			this.cmdPastePage.Text = "Paste Page";
			// 
			// cmdPastePageAsSubpage
			// 
			this.cmdPastePageAsSubpage.Key = "cmdPastePageAsSubpage";
			this.cmdPastePageAsSubpage.Name = "cmdPastePageAsSubpage";
			this.cmdPastePageAsSubpage.Text = "Paste As Subpage";
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.mgrMain;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point(202, 34);
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.Size = new System.Drawing.Size(0, 406);
			this.LeftRebar1.TabIndex = 15;
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.mgrMain;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point(744, 0);
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.Size = new System.Drawing.Size(0, 472);
			this.RightRebar1.TabIndex = 16;
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandManager = this.mgrMain;
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size(150, 0);
			this.TopRebar1.TabIndex = 13;
			// 
			// WebsitePagesEditorPart
			// 
			this.Controls.Add(this.TopRebar1);
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.splRight);
			this.Controls.Add(this.splLeft);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.splTop);
			this.Controls.Add(this.pnlTop);
			this.Name = "WebsitePagesEditorPart";
			this.Size = new System.Drawing.Size(744, 472);
			this.websiteContainerControl.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bbrLeft)).EndInit();
			this.bbrLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mgrMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmnWebPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This one formatter is used for the node list binding, the selected-node binding and for
		/// parsing a node back to its page during a rename, so all three convert between pages and
		/// nodes the same way.
		/// </summary>
		IItemsCollectionFormatter websiteMapFormatter = new ObjectToTreeNodeItemFormatter(new WebpageRender(), true);

		/// <summary>
		/// The string arguments name the tree's members and the task's members (WebsiteRootPage,
		/// SelectedWebpage, QueryInsertWebpage, InsertWebpage, BeginEditPageName), so renaming any
		/// of those members breaks these links.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls ();
			tvWebsiteMap.ImageList = WebsiteResources.Instance.WebsiteMapIcons;
			BindListProperty(tvWebsiteMap, "Nodes", "WebsiteRootPage", websiteMapFormatter);
			BindProperty(tvWebsiteMap, "SelectedNode", "SelectedWebpage", websiteMapFormatter);
			
			//Render item events
			BindEvent(tvWebsiteMap, "QueryInsertItem", "QueryInsertWebpage", typeof(AnythingToEventArgs));
			BindEvent(tvWebsiteMap, "InsertItem", "InsertWebpage", typeof(AnythingToEventArgs));
			// Links this control's public BeginEditSelectedWebpage with the task's
			// BeginEditPageName.
			BindEvent(this, "BeginEditSelectedWebpage", "BeginEditPageName");
		}

		protected override void AfterUpdateControls()
		{
			base.AfterUpdateControls ();
			// Expands every node after each control update, so the whole page hierarchy stays
			// visible.
			tvWebsiteMap.ExpandAll();
		}

		/// <summary>
		/// Hides the base Task with a typed view; the cast throws if the part is attached to any
		/// other kind of task.
		/// </summary>
		public new WebsitePagesEditorTask Task 
		{
			get{return (WebsitePagesEditorTask)base.Task;}
		}

		protected override void AdditionalInstallTaskUi()
		{
			base.AdditionalInstallTaskUi ();
			// The bottom and right panels are hidden when no task UI part was installed into them,
			// so they take no space.
			this.pnlBottom.Visible = this.pnlBottom.Controls.Count>0;
			this.pnlRight.Visible = pnlRight.Controls.Count>0;
		}

		protected override void RegistryTargetUis()
		{
			base.RegistryTargetUis ();
			// Maps each part name to the panel that receives it; TipsPanel is the area docked
			// right inside the top banner.
			RegistryTargetUi(TaskUiPartName.Bottom,  this.pnlBottom);
			RegistryTargetUi(TaskUiPartName.Top, this.pnlTop);
			RegistryTargetUi(TaskUiPartName.Right, this.pnlRight);
			RegistryTargetUi(TaskUiPartName.Content, this.pnlCenter);
			RegistryTargetUi(TaskUiPartName.TipsPanel, this.pnlTaskTips);
			RegistryTargetUi(TaskUiPartName.Left, this.pnlLeft);

		}

		#region ContextMenu Handlers
		private void cmnWebPage_Popup(object sender, EventArgs e)
		{
			 UpdateMenu();			
		}

		/// <summary>
		/// Cut and copy are disabled for pages whose Pattern is Unique; if either item cannot be
		/// found in the menu, nothing is changed.
		/// </summary>
		private void SetCutAndCopyEnableStatus(Webpage page)
		{
			int indxCut = this.cmnWebPage.Commands.IndexOf(this.cmdCutPage1);
			int indxCopy = this.cmnWebPage.Commands.IndexOf(this.cmdCopyPage1);
			if(indxCut != -1 && indxCopy != -1)
			{
				UICommand commandCut = this.cmnWebPage.Commands[indxCut];
				UICommand commandCopy = this.cmnWebPage.Commands[indxCopy];
				commandCut.Enabled = page.Pattern.Unique?InheritableBoolean.False:InheritableBoolean.True; 
				commandCopy.Enabled = page.Pattern.Unique?InheritableBoolean.False:InheritableBoolean.True; 
			}
		}

		/// <summary>
		/// Paste As Subpage asks the selected page itself whether it accepts the buffered page as a
		/// child; if either page is null, the item is disabled.
		/// </summary>
		private void SetPasteAsSubpageEnableStatus(Webpage page, Webpage pageInBuffer)
		{
			int indxPasteAsSubpage = cmnWebPage.Commands.IndexOf(cmdPastePageAsSubpage1);
			if(indxPasteAsSubpage != -1)
			{
				UICommand commandPastePage = this.cmnWebPage.Commands[indxPasteAsSubpage];
				if(page==null || pageInBuffer == null)
				{
					commandPastePage.Enabled = InheritableBoolean.False;
					return;
				}
				commandPastePage.Enabled = page.QueryInsertWebpage(pageInBuffer)?InheritableBoolean.True:InheritableBoolean.False;
			}
		} 
		/// <summary>
		/// Plain paste inserts beside the selected page, so its parent is the one asked. For the
		/// root page the parent is null, so Paste is disabled while Paste As Subpage may still be
		/// enabled.
		/// </summary>
		private void SetPasteEnableStatus(Webpage page, Webpage pageInBuffer)
		{
			int indxPastePage = this.cmnWebPage.Commands.IndexOf(this.cmdPastePage1);
			if(indxPastePage != -1)
			{
				UICommand commandPastePage = this.cmnWebPage.Commands[indxPastePage];
				Webpage parent = (Webpage)page.Parent;
				if(parent==null || pageInBuffer == null)
				{
					commandPastePage.Enabled = InheritableBoolean.False;
					return;
				}
				commandPastePage.Enabled = parent.QueryInsertWebpage(pageInBuffer)?InheritableBoolean.True:InheritableBoolean.False;
			}
		} 

		private void cmnWebPage_CommandClick(object sender, CommandEventArgs e)
		{
			ProcessWebPageContextMenuClick(e.Command.Key);
		}

		private void ProcessWebPageContextMenuClick(string itemKey)
		{
			// If the task cannot be activated, the action is dropped.
			if(!Task.Activate())
			{
				return;
			}
			// Enable states are recomputed here because the buffer or selection may have changed
			// since the menu last opened; the check below then blocks a command that is no longer
			// allowed.
			UpdateMenu();			
			// Looks the item up by key in the context menu, so every key sent here, including from
			// ExecuteCommand, must match an item in cmnWebPage.
			if(cmnWebPage.Commands[itemKey].Enabled != InheritableBoolean.True)
				return;
			if(itemKey == "cmdAddPage")
			{
				this.AddWebPage();
				return;
			}
			if(itemKey == "cmdEditPage")
			{
				EditWebPage();
				return;
			}
			if(itemKey == "cmdRemovePage")
			{
				DeleteWebPage();
				return;
			}
			if(itemKey == "cmdCopyPage")
			{
				CopyWebpage();
				return;
			}
			if(itemKey == "cmdCutPage")
			{
				// Italic marks the cut node. The previous marked node gets a regular font and its
				// old font is disposed after it is replaced. The temporary base font is disposed
				// once both derived fonts exist.
				Font font = new Font("Tahoma", 8.25F);
				this.tvWebsiteMap.SelectedNode.NodeFont = new System.Drawing.Font(font, System.Drawing.FontStyle.Italic);
				if(nodeItalic!=null)
				{
					Font oldFont = this.nodeItalic.NodeFont;
					this.nodeItalic.NodeFont = new System.Drawing.Font(font, System.Drawing.FontStyle.Regular);
					if(oldFont != null)
						oldFont.Dispose();
				}
				font.Dispose();
				nodeItalic = this.tvWebsiteMap.SelectedNode;
				CutWebpage();	
				return;
			}
			if(itemKey == "cmdPastePage")
			{
				PasteWebpage();
				return;
			}
			if(itemKey == "cmdPastePageAsSubpage")
			{
				PasteWebpageAsSubpage();
				return;
			}
			if(itemKey == "cmdPreviewInBrowser")
			{
				PreviewInBrowser();
				return;
			}
		}
		#endregion

		#region Private Methods
		private void AddWebPage()
		{
			this.Task.AddWebpage();
		}
		private void EditWebPage()
		{
			Task.EditWebpage();			
		}
		private void PreviewInBrowser()
		{
			Task.PreviewSelectedWebpage();			
		}
		private void CopyWebpage() 
		{ 
			Task.CopyWebpage();
		}
		private void CutWebpage(){ Task.CutWebpage();}
		private void PasteWebpage(){ Task.PasteWebpage();}
		private void PasteWebpageAsSubpage(){ Task.PasteWebpageAsSubpage();}
		private void DeleteWebPage()
		{
			Task.RemoveWebpage();
		}
		private void tvWebsiteMap_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// Cancel starts as true, so if Activate throws, the selection stays blocked; otherwise
			// it follows the activation result.
			e.Cancel = true;
			e.Cancel = !Task.Activate();
		}
		private void tvWebsiteMap_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// An empty label cancels the edit and keeps the old text without calling the task.
			if(StringUtils.IsEmpty(e.Label))
			{
				e.CancelEdit = true;
				return;
			}
			try
			{
				// The formatter turns the edited node back into its page before the task renames
				// it.
				Task.RenameWebpage((Webpage)websiteMapFormatter.Parse(e.Node), e.Label);
				e.CancelEdit = false;
			}
			catch(Exception ex)
			{
				// On failure the edit is undone, the error is reported, and label editing restarts
				// so the user can correct the name.
				e.CancelEdit = true;
				ExceptionHandler.HandleException(this,ex);
				e.Node.BeginEdit();
			}
		}
	
		#endregion

		#region Local Group Events
		/// <summary>
		/// Does nothing when no node is selected.
		/// </summary>
		public void BeginEditSelectedWebpage()
		{
			if(tvWebsiteMap.SelectedNode != null)
				tvWebsiteMap.SelectedNode.BeginEdit();
		}
		#endregion

		#region ICommandManagerOwner Members

		public UICommandManager GetCommandManager()
		{
			return this.mgrMain;
		}

		public void UpdateMenu()
		{
			Webpage page = (Webpage)Task.SelectedWebpage;
			// BufferPage wraps the cut or copied page; with no buffer, pageInBuffer is null and
			// both paste items are disabled.
			Webpage pageInBuffer = Task.BufferPage != null ? Task.BufferPage.Page : null;
			
			SetPasteEnableStatus(page, pageInBuffer);
			SetPasteAsSubpageEnableStatus(page, pageInBuffer);
			SetCutAndCopyEnableStatus(page);
		}

		public void ExecuteCommand(UICommand command)
		{
			// Runs through the same dispatcher as menu clicks, so activation and enable checks
			// apply here too.
			ProcessWebPageContextMenuClick(command.Key);
		}

		#endregion

		#region IShortcutCommands Members
		/// <summary>
		/// The node currently drawn in italic as the cut page; it is null until the first cut.
		/// </summary>
		private TreeNode nodeItalic=null;
		private Janus.Windows.ButtonBar.ButtonBarContainerControl websiteContainerControl;
		private ZalmeLin.Framework.Components.TreeViewEx tvWebsiteMap;
		private System.Windows.Forms.Panel pnlTaskTips;
		private Janus.Windows.UI.CommandBars.UICommandManager mgrMain;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UIContextMenu cmnWebPage;
		private Janus.Windows.UI.CommandBars.UICommand cmdAddPage;
		private Janus.Windows.UI.CommandBars.UICommand cmdEditPage;
		private Janus.Windows.UI.CommandBars.UICommand cmdRemovePage;
		private Janus.Windows.UI.CommandBars.UICommand cmdPrevireInBrowser;
		private Janus.Windows.UI.CommandBars.UICommand cmdCutPage;
		private Janus.Windows.UI.CommandBars.UICommand cmdCopyPage;
		private Janus.Windows.UI.CommandBars.UICommand cmdPastePage;
		private Janus.Windows.UI.CommandBars.UICommand cmdPastePageAsSubpage;
		private Janus.Windows.UI.CommandBars.UICommand cmdAddPage1;
		private Janus.Windows.UI.CommandBars.UICommand cmdRemovePage1;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand cmdCutPage1;
		private Janus.Windows.UI.CommandBars.UICommand cmdCopyPage1;
		private Janus.Windows.UI.CommandBars.UICommand cmdPastePage1;
		private Janus.Windows.UI.CommandBars.UICommand cmdPastePageAsSubpage1;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;
		private Janus.Windows.UI.CommandBars.UICommand cmdPreviewInBrowser1;
		private Janus.Windows.UI.CommandBars.UICommand cmdEditPage1;


		private void tvWebsiteMap_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The key event is turned into a string and compared with each menu command's Shortcut
			// text; only the first match runs. In this menu, cut, copy and paste carry Ctrl+X,
			// Ctrl+C and Ctrl+V.
			string buildedShortcut = ShortcutUtils.BuildShortcutString(e);
			foreach(UICommand shortCommand in cmnWebPage.Commands) 
			{
				if(shortCommand.Shortcut.ToString() == buildedShortcut)
				{
					// Enable states are refreshed before the click, because a shortcut does not
					// open the menu and so does not trigger its Popup refresh.
					UpdateMenu();
					shortCommand.InvokeOnClick();
					break;
				}
			}
		}
		#endregion
	}
}
