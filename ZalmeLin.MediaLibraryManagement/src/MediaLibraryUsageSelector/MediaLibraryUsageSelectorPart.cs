/*
 * A Windows Forms part for choosing a media file. The left pane holds a tree of media categories,
 * a type filter and add and delete links; the right pane shows thumbnails for the chosen category.
 * BindControls ties each control to a named member of the task, so most state lives in the task
 * rather than in this control. Context-menu commands and the delete-menu state are handled here
 * and routed to the task. A thumbnail double-click, or Done, ends the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.ExplorerBar;
using Janus.Windows.UI.CommandBars;
using ZalmeLin.Framework.Binding;
using ZalmeLin.Framework.Binding.PropertyTypeBridge;
using ZalmeLin.Framework.Components;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow.TaskTips;

namespace ZalmeLin.MediaLibraryManagement.MediaLibraryUsageSelector
{
	public class MediaLibraryUsageSelectorPart: UiPart
	{
		#region Layout
		private Panel pnlLeftPart;
		private Panel pnlButtons;
		private Panel pnlTop;
		protected UIButton butOK;
		protected UIButton butCancel;
		private ExplorerBar expMediaLibrary;
		protected UIComboBox cmbFilterByType;
		private System.Windows.Forms.Label lblFilterByType;
		private ExplorerBarContainerControl ebContainerMediaLibrary;

		private LinkLabelEx lblAddFile;
		private LinkLabelEx lblRemoveFile;
		private TreeViewEx tvMediaLibrary;
		private System.ComponentModel.IContainer components;
		private Splitter splLeft;
		private UICommandManager cmgrMediaLibrary;
		private UIContextMenu cmMediaLibrary;
		private UICommand cmnSelect;
		private UICommand cmnAddFile;
		private UICommand cmnRemove;
		private UICommand cmnSeparator;
		private UICommand cmnAddFile1;
		private UIRebar TopRebar1;
		private UIRebar BottomRebar1;
		private UIRebar LeftRebar1;
		private UIRebar RightRebar1;
		private UICommand RemoveMediaFile1;
		private Panel pnlMainPart;
		private ListViewEx lvThumbnails;
		private TaskTipPart partTaskTip;
		#endregion

		/// <summary>
		/// Used by both the tree's Nodes list binding and its SelectedNode binding, so both
		/// bindings convert through the same formatter instance.
		/// </summary>
		private IItemsCollectionFormatter ownersFormatter = new ObjectToTreeNodeItemFormatter(new MediaCategoryRender(), true);
		private IItemsCollectionFormatter mediaFilesViewFormatter = new ObjectToListViewItemFormatter(new MediaThumbnailRender(), true);
		private IItemsCollectionFormatter filterByTypeFormatter = new ObjectToUiComboBoxItemFormatter(true);

		public MediaLibraryUsageSelectorPart()
		{
			InitializeComponent();
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MediaLibraryUsageSelectorPart));
			Janus.Windows.ExplorerBar.ExplorerBarGroup explorerBarGroup1 = new Janus.Windows.ExplorerBar.ExplorerBarGroup();
			this.ebContainerMediaLibrary = new Janus.Windows.ExplorerBar.ExplorerBarContainerControl();
			this.tvMediaLibrary = new ZalmeLin.Framework.Components.TreeViewEx();
			this.lblAddFile = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.lblFilterByType = new System.Windows.Forms.Label();
			this.cmbFilterByType = new Janus.Windows.EditControls.UIComboBox();
			this.lblRemoveFile = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.pnlLeftPart = new System.Windows.Forms.Panel();
			this.expMediaLibrary = new Janus.Windows.ExplorerBar.ExplorerBar();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.butOK = new Janus.Windows.EditControls.UIButton();
			this.butCancel = new Janus.Windows.EditControls.UIButton();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.partTaskTip = new ZalmeLin.Framework.EditFlow.TaskTips.TaskTipPart();
			this.splLeft = new System.Windows.Forms.Splitter();
			this.cmgrMediaLibrary = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.cmnSelect = new Janus.Windows.UI.CommandBars.UICommand("Finish");
			this.cmnSeparator = new Janus.Windows.UI.CommandBars.UICommand("cmnSeparator");
			this.cmnAddFile = new Janus.Windows.UI.CommandBars.UICommand("AddMediaFile");
			this.cmnRemove = new Janus.Windows.UI.CommandBars.UICommand("RemoveMediaFile");
			this.cmMediaLibrary = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.cmnAddFile1 = new Janus.Windows.UI.CommandBars.UICommand("AddMediaFile");
			this.RemoveMediaFile1 = new Janus.Windows.UI.CommandBars.UICommand("RemoveMediaFile");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.lvThumbnails = new ZalmeLin.Framework.Components.ListViewEx();
			this.pnlMainPart = new System.Windows.Forms.Panel();
			this.ebContainerMediaLibrary.SuspendLayout();
			this.pnlLeftPart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.expMediaLibrary)).BeginInit();
			this.expMediaLibrary.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmgrMediaLibrary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmMediaLibrary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.pnlMainPart.SuspendLayout();
			this.SuspendLayout();
			// 
			// ebContainerMediaLibrary
			// 
			this.ebContainerMediaLibrary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			this.ebContainerMediaLibrary.BackColor = System.Drawing.Color.FromArgb(244, 246, 249);
			this.ebContainerMediaLibrary.Controls.Add(this.tvMediaLibrary);
			this.ebContainerMediaLibrary.Controls.Add(this.lblAddFile);
			this.ebContainerMediaLibrary.Controls.Add(this.lblFilterByType);
			this.ebContainerMediaLibrary.Controls.Add(this.cmbFilterByType);
			this.ebContainerMediaLibrary.Controls.Add(this.lblRemoveFile);
			this.ebContainerMediaLibrary.Location = new System.Drawing.Point(7, 26);
			this.ebContainerMediaLibrary.Name = "ebContainerMediaLibrary";
			this.ebContainerMediaLibrary.Size = new System.Drawing.Size(236, 466);
			this.ebContainerMediaLibrary.TabIndex = 1;
			// 
			// tvMediaLibrary
			// 
			this.tvMediaLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.tvMediaLibrary.ImageIndex = -1;
			this.tvMediaLibrary.Location = new System.Drawing.Point(0, 64);
			this.tvMediaLibrary.Name = "tvMediaLibrary";
			this.tvMediaLibrary.SelectedImageIndex = -1;
			this.tvMediaLibrary.Size = new System.Drawing.Size(234, 396);
			this.tvMediaLibrary.TabIndex = 16;
			// 
			// lblAddFile
			// 
			this.lblAddFile.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblAddFile.AutoSize = true;
			this.lblAddFile.BackColor = System.Drawing.Color.Transparent;
			this.lblAddFile.DisabledLinkColor = System.Drawing.Color.FromArgb(143, 140, 127);
			this.lblAddFile.Image = ((System.Drawing.Image)(resources.GetObject("lblAddFile.Image")));
			this.lblAddFile.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.TextLeft;
			this.lblAddFile.ImageSize = new System.Drawing.Size(16, 16);
			this.lblAddFile.ImageTextSpacing = 3;
			this.lblAddFile.LinkArea = new System.Windows.Forms.LinkArea(0, 8);
			this.lblAddFile.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lblAddFile.LinkColor = System.Drawing.Color.FromArgb(49, 94, 133);
			this.lblAddFile.LinkText = "Add File";
			this.lblAddFile.Location = new System.Drawing.Point(8, 40);
			this.lblAddFile.Name = "lblAddFile";
			this.lblAddFile.Size = new System.Drawing.Size(65, 16);
			this.lblAddFile.TabIndex = 15;
			this.lblAddFile.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.BeforeImage;
			this.lblAddFile.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
			// 
			// lblFilterByType
			// 
			this.lblFilterByType.AutoSize = true;
			this.lblFilterByType.BackColor = System.Drawing.Color.Transparent;
			this.lblFilterByType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblFilterByType.ForeColor = System.Drawing.Color.FromArgb(132, 132, 132);
			this.lblFilterByType.Location = new System.Drawing.Point(8, 10);
			this.lblFilterByType.Name = "lblFilterByType";
			this.lblFilterByType.Size = new System.Drawing.Size(77, 17);
			this.lblFilterByType.TabIndex = 14;
			this.lblFilterByType.Text = "Filter by Type:";
			// 
			// cmbFilterByType
			// 
			this.cmbFilterByType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)); this.cmbFilterByType.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.cmbFilterByType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList; this.cmbFilterByType.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.cmbFilterByType.Location = new System.Drawing.Point(85, 8);
			this.cmbFilterByType.Name = "cmbFilterByType";
			this.cmbFilterByType.Size = new System.Drawing.Size(146, 21);
			this.cmbFilterByType.TabIndex = 7;
			this.cmbFilterByType.UseThemes = false;
			// 
			// lblRemoveFile
			// 
			this.lblRemoveFile.ActiveLinkColor = System.Drawing.Color.Red;
			this.lblRemoveFile.AutoSize = true;
			this.lblRemoveFile.BackColor = System.Drawing.Color.Transparent;
			this.lblRemoveFile.DisabledLinkColor = System.Drawing.Color.FromArgb(143, 140, 127);
			this.lblRemoveFile.Image = ((System.Drawing.Image)(resources.GetObject("lblRemoveFile.Image")));
			this.lblRemoveFile.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.TextLeft;
			this.lblRemoveFile.ImageSize = new System.Drawing.Size(16, 16);
			this.lblRemoveFile.ImageTextSpacing = 3;
			this.lblRemoveFile.LinkArea = new System.Windows.Forms.LinkArea(0, 11);
			this.lblRemoveFile.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lblRemoveFile.LinkColor = System.Drawing.Color.FromArgb(49, 94, 133);
			this.lblRemoveFile.LinkText = "Delete File";
			this.lblRemoveFile.Location = new System.Drawing.Point(104, 40);
			this.lblRemoveFile.Name = "lblRemoveFile";
			this.lblRemoveFile.Size = new System.Drawing.Size(76, 17);
			this.lblRemoveFile.TabIndex = 15;
			this.lblRemoveFile.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.BeforeImage;
			this.lblRemoveFile.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
			// 
			// pnlLeftPart
			// 
			this.pnlLeftPart.Controls.Add(this.expMediaLibrary);
			this.pnlLeftPart.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeftPart.Location = new System.Drawing.Point(0, 0);
			this.pnlLeftPart.Name = "pnlLeftPart";
			this.pnlLeftPart.Size = new System.Drawing.Size(250, 500);
			this.pnlLeftPart.TabIndex = 1;
			// 
			// expMediaLibrary
			// 
			this.expMediaLibrary.BackgroundFormatStyle.BackColor = System.Drawing.Color.FromArgb(200, 213, 228);
			this.expMediaLibrary.BackgroundFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(148, 177, 207);
			this.expMediaLibrary.BorderStyle = Janus.Windows.ExplorerBar.BorderStyle.None;
			this.expMediaLibrary.Controls.Add(this.ebContainerMediaLibrary);
			this.expMediaLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.expMediaLibrary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			explorerBarGroup1.Container = true;
			explorerBarGroup1.ContainerControl = this.ebContainerMediaLibrary;
			explorerBarGroup1.ContainerHeight = 467;
			explorerBarGroup1.Expandable = false;
			explorerBarGroup1.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 246, 249);
			explorerBarGroup1.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(179, 196, 214);
			explorerBarGroup1.FormatStyle.ForeColor = System.Drawing.Color.FromArgb(46, 71, 95);
			explorerBarGroup1.Key = "transformImage";
			explorerBarGroup1.Text = "Media Library";
			this.expMediaLibrary.Groups.AddRange(new Janus.Windows.ExplorerBar.ExplorerBarGroup[] {
																									 explorerBarGroup1});
			this.expMediaLibrary.HeaderRoundedCorners = Janus.Windows.ExplorerBar.HeaderRoundCorners.BottomRight;
			this.expMediaLibrary.HoverItemFormatStyle.BackgroundThemeStyle = Janus.Windows.ExplorerBar.BackgroundThemeStyle.Blue;
			this.expMediaLibrary.Location = new System.Drawing.Point(0, 0);
			this.expMediaLibrary.Name = "expMediaLibrary";
			this.expMediaLibrary.Selectable = false;
			this.expMediaLibrary.Size = new System.Drawing.Size(250, 500);
			this.expMediaLibrary.TabIndex = 1;
			this.expMediaLibrary.Text = "explorerBar2";
			this.expMediaLibrary.ThemedAreas = Janus.Windows.ExplorerBar.ThemedArea.None;
			this.expMediaLibrary.VisualStyle = Janus.Windows.ExplorerBar.VisualStyle.Office2003;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(60, 100, 139);
			this.pnlButtons.Controls.Add(this.butOK);
			this.pnlButtons.Controls.Add(this.butCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 500);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(780, 40);
			this.pnlButtons.TabIndex = 21;
			// 
			// butOK
			// 
			this.butOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butOK.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.butOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.butOK.Location = new System.Drawing.Point(588, 8);
			this.butOK.Name = "butOK";
			this.butOK.ShowFocusRectangle = false;
			this.butOK.Size = new System.Drawing.Size(80, 24);
			this.butOK.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.butOK.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.butOK.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.butOK.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.butOK.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.butOK.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.butOK.TabIndex = 0;
			this.butOK.Text = "Done";
			this.butOK.UseThemes = false;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.butCancel.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.butCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.butCancel.Location = new System.Drawing.Point(690, 8);
			this.butCancel.Name = "butCancel";
			this.butCancel.ShowFocusRectangle = false;
			this.butCancel.Size = new System.Drawing.Size(80, 24);
			this.butCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.butCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.butCancel.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.butCancel.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.butCancel.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.butCancel.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseThemes = false;
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.FromArgb(39, 84, 129);
			this.pnlTop.Controls.Add(this.partTaskTip);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(253, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(527, 32);
			this.pnlTop.TabIndex = 24;
			// 
			// partTaskTip
			// 
			this.partTaskTip.BackColor = System.Drawing.Color.FromArgb(39, 84, 129);
			this.partTaskTip.CurrentTipIndex = 0;
			this.partTaskTip.Dock = System.Windows.Forms.DockStyle.Right;
			this.partTaskTip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.partTaskTip.IsScaleApplied = false;
			this.partTaskTip.Location = new System.Drawing.Point(88, 0);
			this.partTaskTip.Name = "partTaskTip";
			this.partTaskTip.ParentFrame = null;
			this.partTaskTip.ScaledSize = new System.Drawing.Size(0, 0);
			this.partTaskTip.Size = new System.Drawing.Size(432, 32);
			this.partTaskTip.TabIndex = 4;
			this.partTaskTip.TipsProvider = null;
			this.partTaskTip.Visible = false;
			// 
			// splLeft
			// 
			this.splLeft.Location = new System.Drawing.Point(250, 0);
			this.splLeft.Name = "splLeft";
			this.splLeft.Size = new System.Drawing.Size(3, 500);
			this.splLeft.TabIndex = 22;
			this.splLeft.TabStop = false;
			// 
			// cmgrMediaLibrary
			// 
			this.cmgrMediaLibrary.BottomRebar = this.BottomRebar1;
			this.cmgrMediaLibrary.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																									 this.cmnSelect,
																									 this.cmnSeparator,
																									 this.cmnAddFile,
																									 this.cmnRemove});
			this.cmgrMediaLibrary.ContainerControl = this;
			this.cmgrMediaLibrary.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
																											 this.cmMediaLibrary});
			this.cmgrMediaLibrary.Id = new System.Guid("0335f62b-3f16-4335-90cf-22d92c724c7e");
			this.cmgrMediaLibrary.LeftRebar = this.LeftRebar1;
			this.cmgrMediaLibrary.RightRebar = this.RightRebar1;
			this.cmgrMediaLibrary.TopRebar = this.TopRebar1;
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.cmgrMediaLibrary;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.TabIndex = 0;
			// 
			// cmnSelect
			// 
			this.cmnSelect.DefaultItem = Janus.Windows.UI.InheritableBoolean.True;
			this.cmnSelect.Key = "Finish";
			this.cmnSelect.Name = "cmnSelect";
			this.cmnSelect.Text = "Select";
			// 
			// cmnSeparator
			// 
			this.cmnSeparator.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.cmnSeparator.Key = "cmnSeparator";
			this.cmnSeparator.Name = "cmnSeparator";
			// 
			// cmnAddFile
			// 
			this.cmnAddFile.Image = ((System.Drawing.Image)(resources.GetObject("cmnAddFile.Image")));
			this.cmnAddFile.Key = "AddMediaFile";
			this.cmnAddFile.Name = "cmnAddFile";
			this.cmnAddFile.Text = "Add File";
			// 
			// cmnRemove
			// 
			this.cmnRemove.Image = ((System.Drawing.Image)(resources.GetObject("cmnRemove.Image")));
			this.cmnRemove.Key = "RemoveMediaFile";
			this.cmnRemove.Name = "cmnRemove";
			this.cmnRemove.Text = "Delete File";
			// 
			// cmMediaLibrary
			// 
			this.cmMediaLibrary.CommandManager = this.cmgrMediaLibrary;
			this.cmMediaLibrary.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																								   this.cmnAddFile1,
																								   this.RemoveMediaFile1});
			this.cmMediaLibrary.Key = "ContextMenu1";
			this.cmMediaLibrary.Popup += new EventHandler(this.cmMediaLibrary_Popup);
			this.cmMediaLibrary.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiContextMenu1_CommandClick);
			// 
			// cmnAddFile1
			// 
			this.cmnAddFile1.Key = "AddMediaFile";
			this.cmnAddFile1.Name = "cmnAddFile1";
			// 
			// RemoveMediaFile1
			// 
			this.RemoveMediaFile1.Key = "RemoveMediaFile";
			this.RemoveMediaFile1.Name = "RemoveMediaFile1";
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.cmgrMediaLibrary;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.TabIndex = 0;
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.cmgrMediaLibrary;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point(0, 0);
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.TabIndex = 0;
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandManager = this.cmgrMediaLibrary;
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size(150, 0);
			this.TopRebar1.TabIndex = 0;
			// 
			// lvThumbnails
			// 
			this.cmgrMediaLibrary.SetContextMenu(this.lvThumbnails, this.cmMediaLibrary);
			this.lvThumbnails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvThumbnails.HideSelection = false;
			this.lvThumbnails.Location = new System.Drawing.Point(0, 0);
			this.lvThumbnails.MultiSelect = false;
			this.lvThumbnails.Name = "lvThumbnails";
			this.lvThumbnails.SelectedItem = null;
			this.lvThumbnails.Size = new System.Drawing.Size(527, 468);
			this.lvThumbnails.TabIndex = 2;
			this.lvThumbnails.DoubleClick += new EventHandler(this.lvThumbnails_DoubleClick);
			// 
			// pnlMainPart
			// 
			this.pnlMainPart.BackColor = System.Drawing.Color.White;
			this.pnlMainPart.Controls.Add(this.lvThumbnails);
			this.pnlMainPart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMainPart.Location = new System.Drawing.Point(253, 32);
			this.pnlMainPart.Name = "pnlMainPart";
			this.pnlMainPart.Size = new System.Drawing.Size(527, 468);
			this.pnlMainPart.TabIndex = 25;
			// 
			// MediaLibraryUsageSelectorPart
			// 
			this.Controls.Add(this.pnlMainPart);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.splLeft);
			this.Controls.Add(this.pnlLeftPart);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.TopRebar1);
			this.Name = "MediaLibraryUsageSelectorPart";
			this.Size = new System.Drawing.Size(780, 540);
			this.ebContainerMediaLibrary.ResumeLayout(false);
			this.pnlLeftPart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.expMediaLibrary)).EndInit();
			this.expMediaLibrary.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmgrMediaLibrary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmMediaLibrary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.pnlMainPart.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Binding members

		/// <summary>
		/// The base bindings run first, then each control property is bound by string name to a
		/// task member. A renamed task member breaks only its binding, not the build.
		/// </summary>
		protected override void BindControls()
		{
			base.BindControls();

			// The Done and Cancel buttons appear only while the task reports dialog mode.
			BindMember(pnlButtons, "Visible", "IsDialogMode");

			BindListProperty(tvMediaLibrary, "Nodes", "Categories", ownersFormatter);
			BindProperty(tvMediaLibrary, "SelectedNode", "SelectedCategory", ownersFormatter);
			BindMember(tvMediaLibrary, "ImageList", "CategoriesIcons");

			BindListProperty(lvThumbnails, "Items", "SelectedCategoryThumbnails", mediaFilesViewFormatter);
			BindProperty(lvThumbnails, "SelectedItem", "SelectedThumbnail", mediaFilesViewFormatter);
			BindMember(lvThumbnails, "LargeImageList", "SelectedCategoryThumbnailImages");

			BindMember(lblAddFile, "LinkClicked", "AddMediaFile");
			BindMember(lblRemoveFile, "LinkClicked", "RemoveMediaFile");
			BindMember(lblRemoveFile, "Enabled", "CanRemoveFile");

			BindListProperty(cmbFilterByType, "Items", "Filters", filterByTypeFormatter);
			BindProperty(cmbFilterByType, "SelectedItem", "SelectedFileFilter", filterByTypeFormatter);
			BindMember(cmbFilterByType, "Enabled", "FiltersEnabled");

			BindMember(partTaskTip, "TipsProvider");
		}

		private void uiContextMenu1_CommandClick(object sender, CommandEventArgs e) {
			ProcessContextMenuClick(e.Command.Key);		
		}

		private void ProcessContextMenuClick(string key)
		{
			// If the task will not activate, the click is dropped silently and the key is never
			// checked.
			if (!this.Task.Activate()) return;
			switch (key)
			{
				case "AddMediaFile":
					AddMediaFile();
					break;

				case "RemoveMediaFile":
					RemoveMediaFile();
					break;

				default:
					// Only the keys "AddMediaFile" and "RemoveMediaFile", set on the commands in
					// InitializeComponent, are handled; any other key throws.
					throw new ArgumentException("No key for such command in MediaLibraryUsageSelectorPart");
			}
		}

		private void AddMediaFile()
		{
			Task.AddMediaFile();
		}

		private void RemoveMediaFile()
		{
			Task.RemoveMediaFile();
		}

		private void cmMediaLibrary_Popup(object sender, EventArgs e) {
			UpdateMenu();
		}

		/// <summary>
		/// Runs on each popup, so Delete reflects the current state. For example, with no thumbnail
		/// selected it is disabled even when CanRemoveFile is true.
		/// </summary>
		private void UpdateMenu()
		{
			if (RemoveMediaFile1 != null)
				RemoveMediaFile1.Enabled = Task.SelectedThumbnail != null && Task.CanRemoveFile ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
		}

		private void lvThumbnails_DoubleClick(object sender, EventArgs e) {
			// Setting DialogResult on a modal form closes it, giving the same result as the Done
			// button.
			this.FindForm().DialogResult = DialogResult.OK;
		}

		#endregion

		/// <summary>
		/// The cast throws if the base task is not a MediaLibraryUsageSelectorTask.
		/// </summary>
		public MediaLibraryUsageSelectorTask Task
		{
			get { return (MediaLibraryUsageSelectorTask) base.Task; }
		}
	}
}
