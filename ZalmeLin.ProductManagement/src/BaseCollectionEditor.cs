/*
 * A Windows Forms user control that shows a DataTable in a grid and turns link clicks, context
 * menu commands, double-clicks and the Enter key into events for inserting, editing, deleting and
 * moving rows. Every trigger goes through a matching On method, which raises the event only when
 * the matching permission flag is set. BindControls hands the permission flags, link states and
 * events to the inherited BindMember. On load, the links are laid out and their texts are copied
 * into the context menu. Assigning Data saves the layout for the old table and then restores it
 * for the new one.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using ZalmeLin.Framework;

namespace ZalmeLin.ProductManagement
{
	public class BaseCollectionEditor : BaseEditor
	{
		#region Constructors

		public BaseCollectionEditor()
		{
			InitializeComponent();
			
			// The link strip stays hidden until BindControls runs and shows it.
			pnlButtons.Visible = false;

            // A double-click and the Enter key both lead to the edit path. Grid selection changes
            // are passed on as CurrentRowChanged.
            tunedGrid1.grdData.RowDoubleClick += new RowActionEventHandler(grdData_RowDoubleClick);
		    tunedGrid1.SelectedRowChanged += new EventHandler(tunedGrid1_SelectedRowChanged);
			tunedGrid1.grdData.KeyDown+=new KeyEventHandler(grdData_KeyDown);
			// The menu is attached here, and AdjustContextMenu(false) can detach it again.
			mgrMain.SetContextMenu(tunedGrid1.grdData,cmMenu);

			// This must follow InitializeComponent, which loads the link images from resources.
			// The context menu commands reuse those images so both sets of controls look the same.
			cmdAddNew.Image = lnkInsert.Image;
			cmdDelete.Image = lnkDelete.Image;
			cmdEdit.Image = lnkUpdate.Image;			
			cmdMoveUp.Image=lnkMoveUp.Image;
			cmdMoveDown.Image=lnkMoveDown.Image;
			
		}
		
		#endregion Constructors

		#region Member Variables
		/// <summary>
		/// Horizontal gap in pixels that AdjustEntityLinks leaves between the visible links.
		/// </summary>
		public static readonly int LinkXOffset = 30;
		
		/// <summary>
		/// Each event is raised only by its On method. All of them except CurrentRowChanged are
		/// gated by the matching permission flag.
		/// </summary>
		public event EventHandler CurrentRowChanged;
		public event EventHandler InsertRow;
		public event EventHandler EditCurrentRow;
		public event EventHandler DeleteCurrentRow;
		public event EventHandler MoveUpCurrentRow;
		public event EventHandler MoveDownCurrentRow;

		private string rowEntityName;
		private string[] pkNames;

		private bool isInsertAllowed;
		private bool isUpdateAllowed;
		private bool isDeleteAllowed;
		
		/// <summary>
		/// Both start false, so the move commands stay hidden and their On methods raise nothing
		/// unless a caller enables them.
		/// </summary>
		private bool isMoveUpOperationAllowed=false;
		private bool isMoveDownOperationAllowed=false;

		private bool isGroupingAllowed;
		#endregion Member Variables

		#region Component Designer generated code
		
		protected System.Windows.Forms.Panel pnlTop;
		protected TunedGrid tunedGrid1;
		private System.Windows.Forms.Panel pnlDummyColor;
		private ZalmeLin.Framework.Components.LinkLabelEx lnkInsert;
		private ZalmeLin.Framework.Components.LinkLabelEx lnkUpdate;
		private ZalmeLin.Framework.Components.LinkLabelEx lnkDelete;
		protected System.Windows.Forms.Panel pnlButtons;
		private ZalmeLin.Framework.Components.LinkLabelEx lnkMoveUp;
		private ZalmeLin.Framework.Components.LinkLabelEx lnkMoveDown;
		private System.ComponentModel.IContainer components;
		private Janus.Windows.UI.CommandBars.UICommand cmdAddNew;
		private Janus.Windows.UI.CommandBars.UICommand cmdEdit;
		private Janus.Windows.UI.CommandBars.UICommand cmdDelete;
		private Janus.Windows.UI.CommandBars.UICommand cmdAddNew1;
		private Janus.Windows.UI.CommandBars.UICommand cmdEdit1;
		private Janus.Windows.UI.CommandBars.UICommand cmdDelete1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UICommandManager mgrMain;
		private Janus.Windows.UI.CommandBars.UIContextMenu cmMenu;
		private Janus.Windows.UI.CommandBars.UICommand separator;
		private Janus.Windows.UI.CommandBars.UICommand cmdMoveUp;
		private Janus.Windows.UI.CommandBars.UICommand cmdMoveDown;
		private Janus.Windows.UI.CommandBars.UICommand cmdMoveUp1;
		private Janus.Windows.UI.CommandBars.UICommand cmdMoveDown1;

		//do not remove this method
		protected override void Dispose( bool disposing )
		{
			// Components holds mgrMain, so disposing it also disposes the command manager.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseCollectionEditor));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.lnkDelete = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.lnkUpdate = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.lnkInsert = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.lnkMoveUp = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.lnkMoveDown = new ZalmeLin.Framework.Components.LinkLabelEx();
			this.pnlDummyColor = new System.Windows.Forms.Panel();
			this.tunedGrid1 = new TunedGrid();
			this.mgrMain = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.cmdAddNew = new Janus.Windows.UI.CommandBars.UICommand("cmdAddNew");
			this.cmdEdit = new Janus.Windows.UI.CommandBars.UICommand("cmdEdit");
			this.cmdDelete = new Janus.Windows.UI.CommandBars.UICommand("cmdDelete");
			this.cmMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.cmdAddNew1 = new Janus.Windows.UI.CommandBars.UICommand("cmdAddNew");
			this.cmdEdit1 = new Janus.Windows.UI.CommandBars.UICommand("cmdEdit");
			this.cmdDelete1 = new Janus.Windows.UI.CommandBars.UICommand("cmdDelete");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.cmdMoveUp = new Janus.Windows.UI.CommandBars.UICommand("moveUp");
			this.cmdMoveDown = new Janus.Windows.UI.CommandBars.UICommand("moveDown");
			this.separator = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.cmdMoveUp1 = new Janus.Windows.UI.CommandBars.UICommand("moveUp");
			this.cmdMoveDown1 = new Janus.Windows.UI.CommandBars.UICommand("moveDown");
			this.pnlTop.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mgrMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.SuspendLayout();
			// 
			// ilMain
			// 
			this.ilMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMain.ImageStream")));
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.White;
			this.pnlTop.Controls.Add(this.pnlButtons);
			this.pnlTop.Controls.Add(this.pnlDummyColor);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.DockPadding.Bottom = 1;
			this.pnlTop.DockPadding.Right = 1;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(568, 33);
			this.pnlTop.TabIndex = 1;
			// 
			// pnlButtons
			// 
			this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(205)), ((System.Byte)(234)));
			this.pnlButtons.Controls.Add(this.lnkDelete);
			this.pnlButtons.Controls.Add(this.lnkUpdate);
			this.pnlButtons.Controls.Add(this.lnkInsert);
			this.pnlButtons.Controls.Add(this.lnkMoveUp);
			this.pnlButtons.Controls.Add(this.lnkMoveDown);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlButtons.Location = new System.Drawing.Point(1, 0);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(566, 32);
			this.pnlButtons.TabIndex = 1;
			// 
			// lnkDelete
			// 
			this.lnkDelete.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkDelete.AutoSize = true;
			this.lnkDelete.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(68)), ((System.Byte)(107)));
			this.lnkDelete.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.lnkDelete.Image = ((System.Drawing.Image)(resources.GetObject("lnkDelete.Image")));
			this.lnkDelete.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lnkDelete.ImageList = this.ilMain;
			this.lnkDelete.ImageSize = new System.Drawing.Size(16, 16);
			this.lnkDelete.ImageTextSpacing = 3;
			this.lnkDelete.LinkArea = new System.Windows.Forms.LinkArea(0, 6);
			this.lnkDelete.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lnkDelete.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkDelete.LinkText = "Delete";
			this.lnkDelete.Location = new System.Drawing.Point(177, 8);
			this.lnkDelete.Name = "lnkDelete";
			this.lnkDelete.Size = new System.Drawing.Size(56, 17);
			this.lnkDelete.TabIndex = 2;
			this.lnkDelete.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.lnkDelete.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.lnkDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDelete_LinkClicked);
			// 
			// lnkUpdate
			// 
			this.lnkUpdate.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkUpdate.AutoSize = true;
			this.lnkUpdate.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(68)), ((System.Byte)(107)));
			this.lnkUpdate.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.lnkUpdate.Image = ((System.Drawing.Image)(resources.GetObject("lnkUpdate.Image")));
			this.lnkUpdate.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lnkUpdate.ImageList = this.ilMain;
			this.lnkUpdate.ImageSize = new System.Drawing.Size(16, 16);
			this.lnkUpdate.ImageTextSpacing = 3;
			this.lnkUpdate.LinkArea = new System.Windows.Forms.LinkArea(0, 4);
			this.lnkUpdate.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lnkUpdate.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkUpdate.LinkText = "Edit";
			this.lnkUpdate.Location = new System.Drawing.Point(107, 8);
			this.lnkUpdate.Name = "lnkUpdate";
			this.lnkUpdate.Size = new System.Drawing.Size(43, 17);
			this.lnkUpdate.TabIndex = 1;
			this.lnkUpdate.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.lnkUpdate.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.lnkUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdate_LinkClicked);
			// 
			// lnkInsert
			// 
			this.lnkInsert.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkInsert.AutoSize = true;
			this.lnkInsert.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(68)), ((System.Byte)(107)));
			this.lnkInsert.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.lnkInsert.Image = ((System.Drawing.Image)(resources.GetObject("lnkInsert.Image")));
			this.lnkInsert.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lnkInsert.ImageList = this.ilMain;
			this.lnkInsert.ImageSize = new System.Drawing.Size(16, 16);
			this.lnkInsert.ImageTextSpacing = 3;
			this.lnkInsert.LinkArea = new System.Windows.Forms.LinkArea(0, 7);
			this.lnkInsert.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lnkInsert.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkInsert.LinkText = "Add New";
			this.lnkInsert.Location = new System.Drawing.Point(12, 8);
			this.lnkInsert.Name = "lnkInsert";
			this.lnkInsert.Size = new System.Drawing.Size(69, 17);
			this.lnkInsert.TabIndex = 0;
			this.lnkInsert.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.lnkInsert.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.lnkInsert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInsert_LinkClicked);
			// 
			// lnkMoveUp
			// 
			this.lnkMoveUp.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkMoveUp.AutoSize = true;
			this.lnkMoveUp.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(68)), ((System.Byte)(107)));
			this.lnkMoveUp.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.lnkMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("lnkMoveUp.Image")));
			this.lnkMoveUp.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lnkMoveUp.ImageSize = new System.Drawing.Size(16, 16);
			this.lnkMoveUp.ImageTextSpacing = 3;
			this.lnkMoveUp.LinkArea = new System.Windows.Forms.LinkArea(0, 7);
			this.lnkMoveUp.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lnkMoveUp.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkMoveUp.LinkText = "Move Up";
			this.lnkMoveUp.Location = new System.Drawing.Point(396, 8);
			this.lnkMoveUp.Name = "lnkMoveUp";
			this.lnkMoveUp.Size = new System.Drawing.Size(68, 17);
			this.lnkMoveUp.TabIndex = 3;
			this.lnkMoveUp.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.lnkMoveUp.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// lnkMoveDown
			// 
			this.lnkMoveDown.ActiveLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkMoveDown.AutoSize = true;
			this.lnkMoveDown.DisabledLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(29)), ((System.Byte)(68)), ((System.Byte)(107)));
			this.lnkMoveDown.Font = new System.Drawing.Font("Tahoma", 8.45F);
			this.lnkMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("lnkMoveDown.Image")));
			this.lnkMoveDown.ImageAlign = ZalmeLin.Framework.Components.LinkLabelEx.ImageAlignment.Left;
			this.lnkMoveDown.ImageSize = new System.Drawing.Size(16, 16);
			this.lnkMoveDown.ImageTextSpacing = 3;
			this.lnkMoveDown.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
			this.lnkMoveDown.LinkBehavior = System.Windows.Forms.LinkBehavior.SystemDefault;
			this.lnkMoveDown.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(92)), ((System.Byte)(124)));
			this.lnkMoveDown.LinkText = "Move Down";
			this.lnkMoveDown.Location = new System.Drawing.Point(480, 8);
			this.lnkMoveDown.Name = "lnkMoveDown";
			this.lnkMoveDown.Size = new System.Drawing.Size(83, 17);
			this.lnkMoveDown.TabIndex = 4;
			this.lnkMoveDown.TextAlign = ZalmeLin.Framework.Components.LinkLabelEx.TextAlignment.Left;
			this.lnkMoveDown.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(128)));
			// 
			// pnlDummyColor
			// 
			this.pnlDummyColor.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(106)), ((System.Byte)(134)), ((System.Byte)(163)));
			this.pnlDummyColor.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlDummyColor.Location = new System.Drawing.Point(0, 0);
			this.pnlDummyColor.Name = "pnlDummyColor";
			this.pnlDummyColor.Size = new System.Drawing.Size(1, 32);
			this.pnlDummyColor.TabIndex = 6;
			// 
			// tunedGrid1
			// 
			this.tunedGrid1.BackColor = System.Drawing.Color.White;
			this.tunedGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tunedGrid1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.tunedGrid1.Location = new System.Drawing.Point(0, 33);
			this.tunedGrid1.Name = "tunedGrid1";
			this.tunedGrid1.SelectedRow = null;
			this.tunedGrid1.Size = new System.Drawing.Size(568, 255);
			this.tunedGrid1.TabIndex = 2;
			// 
			// mgrMain
			// 
			this.mgrMain.BottomRebar = this.BottomRebar1;
			this.mgrMain.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdAddNew,
            this.cmdEdit,
            this.cmdDelete,
            this.cmdMoveUp,
            this.cmdMoveDown});
			this.mgrMain.ContainerControl = this;
			this.mgrMain.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.cmMenu});
			this.mgrMain.Id = new System.Guid("ec4e507a-9f18-4b47-a491-27f80cb0fb14");
			this.mgrMain.LeftRebar = this.LeftRebar1;
			this.mgrMain.RightRebar = this.RightRebar1;
			this.mgrMain.TopRebar = this.TopRebar1;
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.mgrMain;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.TabIndex = 0;
			// 
			// cmdAddNew
			// 
			this.cmdAddNew.Key = "cmdAddNew";
			this.cmdAddNew.Name = "cmdAddNew";
			this.cmdAddNew.Text = "Add New";
			this.cmdAddNew.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// cmdEdit
			// 
			this.cmdEdit.Key = "cmdEdit";
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Text = "Edit";
			this.cmdEdit.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// cmdDelete
			// 
			this.cmdDelete.Key = "cmdDelete";
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// cmMenu
			// 
			this.cmMenu.CommandManager = this.mgrMain;
			this.cmMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdAddNew1,
            this.cmdEdit1,
            this.cmdDelete1,
            this.separator,
            this.cmdMoveUp1,
            this.cmdMoveDown1});
			this.cmMenu.Key = "cnMenu";
			// 
			// cmdAddNew1
			// 
			this.cmdAddNew1.Key = "cmdAddNew";
			this.cmdAddNew1.Name = "cmdAddNew1";
			this.cmdAddNew1.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.cmdAddNew1_Click);
			// 
			// cmdEdit1
			// 
			this.cmdEdit1.Key = "cmdEdit";
			this.cmdEdit1.Name = "cmdEdit1";
			this.cmdEdit1.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.cmdEdit1_Click);
			// 
			// cmdDelete1
			// 
			this.cmdDelete1.Key = "cmdDelete";
			this.cmdDelete1.Name = "cmdDelete1";
			this.cmdDelete1.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.cmdDelete1_Click);
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.mgrMain;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.TabIndex = 0;
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.mgrMain;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point(0, 0);
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.TabIndex = 0;
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandManager = this.mgrMain;
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point(0, 0);
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size(328, 0);
			this.TopRebar1.TabIndex = 0;
			// 
			// cmdMoveUp
			// 
			this.cmdMoveUp.Key = "moveUp";
			this.cmdMoveUp.Name = "cmdMoveUp";
			this.cmdMoveUp.Text = "Move Up";
			// 
			// cmdMoveDown
			// 
			this.cmdMoveDown.Key = "moveDown";
			this.cmdMoveDown.Name = "cmdMoveDown";
			this.cmdMoveDown.Text = "Move Dovn";
			// 
			// separator
			// 
			this.separator.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
			this.separator.Key = "Separator";
			this.separator.Name = "separator";
			this.separator.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// cmdMoveUp1
			// 
			this.cmdMoveUp1.Key = "moveUp";
			this.cmdMoveUp1.Name = "cmdMoveUp1";
			this.cmdMoveUp1.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// cmdMoveDown1
			// 
			this.cmdMoveDown1.Key = "moveDown";
			this.cmdMoveDown1.Name = "cmdMoveDown1";
			this.cmdMoveDown1.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// BaseCollectionEditor
			// 
			this.Controls.Add(this.TopRebar1);
			this.Controls.Add(this.tunedGrid1);
			this.Controls.Add(this.pnlTop);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Name = "BaseCollectionEditor";
			this.Size = new System.Drawing.Size(568, 288);
			this.pnlTop.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mgrMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code

		#region Overrides

		protected override void BindControls()
		{
			base.BindMember(this, "IsMoveUpOperationAllowed");
			base.BindMember(this, "IsMoveDownOperationAllowed");
			
			base.BindMember(this, "PkNames");
			base.BindMember(this, "Data");

			base.BindMember(this, "CurrentRow");

            base.BindMember(this, "InsertRow");
			base.BindMember(this, "EditCurrentRow");
			base.BindMember(this, "DeleteCurrentRow");

			base.BindMember(this, "IsInsertLinkVisible");
			base.BindMember(this, "IsEditLinkVisible");
			base.BindMember(this, "IsDeleteLinkVisible");

			base.BindMember(this, "IsInsertOperationAllowed");
			base.BindMember(this, "IsEditOperationAllowed");
			base.BindMember(this, "IsDeleteOperationAllowed");

			base.BindMember(this, "IsGroupingAllowed");

			base.BindMember(this, "RowEntityDisplayName");

			base.BindMember(lnkInsert, "Enabled", "IsInsertOperationAllowed");
			base.BindMember(lnkUpdate, "Enabled", "IsEditOperationAllowed");
			base.BindMember(lnkDelete, "Enabled", "IsDeleteOperationAllowed");

			base.BindMember(this.cmdAddNew1,"Enabled","IsInsertOperationAllowed");
			base.BindMember(this.cmdEdit1,"Enabled","IsEditOperationAllowed");
			base.BindMember(this.cmdDelete1,"Enabled","IsDeleteOperationAllowed");

			base.BindMember(lnkMoveUp,"Visible","IsMoveUpOperationAllowed");
			base.BindMember(lnkMoveDown,"Visible","IsMoveDownOperationAllowed");
			// The move links and commands are paired with event names through BindMember instead
			// of being wired to handlers in this class.
			base.BindMember(lnkMoveUp,"LinkClicked","MoveUpCurrentRow");
			base.BindMember(lnkMoveDown,"LinkClicked","MoveDownCurrentRow");
			base.BindMember(cmdMoveUp,"Click","MoveUpCurrentRow");
			base.BindMember(cmdMoveDown,"Click","MoveDownCurrentRow");

			// The strip is shown only after all bindings are registered.
			this.pnlButtons.Visible = true;
		}

		#endregion Overrides

		#region Public Properties

		public string RowEntityDisplayName
		{
			get
			{
				return rowEntityName;
			}
			
			set
			{
				rowEntityName = value;
			}
		}

        /// <summary>
        /// Lays out only the visible links from left to right, so hidden links take no space, and
        /// returns the next free x position. For example, a visible insert link placed at 10 with
        /// width 69 ends at 79, so the edit link starts at 79 + 30 = 109. Each visible link also
        /// gets the entity name added to its text and shows its context menu item.
        /// </summary>
        protected virtual int AdjustEntityLinks()
        {
            int left = 10;

            if (IsInsertLinkVisible)
            {
                // The text is changed before reading Right, because the link auto-sizes to the new
                // text.
                lnkInsert.LinkText = "New " + RowEntityDisplayName;
                lnkInsert.Left = left;
                left = lnkInsert.Right + BaseCollectionEditor.LinkXOffset;
				this.cmdAddNew1.Visible=Janus.Windows.UI.InheritableBoolean.True;
            }

            if (IsEditLinkVisible)
            {
                lnkUpdate.LinkText = "Edit " + RowEntityDisplayName;
                lnkUpdate.Left = left;
                left = lnkUpdate.Right + BaseCollectionEditor.LinkXOffset;
				this.cmdEdit1.Visible=Janus.Windows.UI.InheritableBoolean.True;
            }

            if (IsDeleteLinkVisible)
            {
                lnkDelete.LinkText = "Delete " + RowEntityDisplayName;
                lnkDelete.Left = left;
                left = lnkDelete.Right + BaseCollectionEditor.LinkXOffset;
				this.cmdDelete1.Visible=Janus.Windows.UI.InheritableBoolean.True;
            }

            return left;
		}

		/// <summary>
		/// Must run after AdjustEntityLinks, because it copies the link texts, which include the
		/// entity name, into the menu items. Passing false removes the menu from the grid and
		/// leaves the items untouched.
		/// </summary>
		protected virtual void AdjustContextMenu(bool showMenu)
		{
			if(!showMenu)
			{
				mgrMain.SetContextMenu(tunedGrid1.grdData,(Janus.Windows.UI.CommandBars.UIContextMenu)null);
				return;
			}
			
			if (IsInsertLinkVisible)
			{
				this.cmdAddNew1.Text= this.lnkInsert.LinkText;
				this.cmdAddNew1.Visible=Janus.Windows.UI.InheritableBoolean.True;
			}
			if (IsEditLinkVisible)
			{
				this.cmdEdit1.Text= this.lnkUpdate.LinkText;
				this.cmdEdit1.Visible=Janus.Windows.UI.InheritableBoolean.True;
			}
			if (IsDeleteLinkVisible)
			{
				this.cmdDelete1.Text= this.lnkDelete.LinkText;
				this.cmdDelete1.Visible=Janus.Windows.UI.InheritableBoolean.True;
			}
			// One separator serves both move commands, so it appears if either one is allowed.
			if(IsMoveUpOperationAllowed)
			{
				this.separator.Visible=Janus.Windows.UI.InheritableBoolean.True;
				this.cmdMoveUp1.Text=this.lnkMoveUp.Text;
				this.cmdMoveUp1.Visible=Janus.Windows.UI.InheritableBoolean.True;
			}
			if(IsMoveDownOperationAllowed)
			{
				this.separator.Visible=Janus.Windows.UI.InheritableBoolean.True;
				this.cmdMoveDown1.Text=this.lnkMoveDown.Text;
				this.cmdMoveDown1.Visible=Janus.Windows.UI.InheritableBoolean.True;
			}
		}


		public bool IsInsertOperationAllowed
		{
			get { return isInsertAllowed; }
			set { isInsertAllowed = value; }
		}

		public bool IsEditOperationAllowed
		{
			get { return isUpdateAllowed; }
			set { isUpdateAllowed = value; }
		}

		public bool IsDeleteOperationAllowed
		{
			get { return isDeleteAllowed; }
			set { isDeleteAllowed = value; }
		}

		public bool IsInsertLinkVisible
		{
			get { return lnkInsert.Visible; }
			set { lnkInsert.Visible = value; }
		}

		public bool IsEditLinkVisible
		{
			get { return lnkUpdate.Visible; }
			set { lnkUpdate.Visible = value; }
		}

		public bool IsDeleteLinkVisible
		{
			get { return lnkDelete.Visible; }
			set { lnkDelete.Visible = value; }
		}

		public bool IsMoveUpOperationAllowed
		{
			get{return isMoveUpOperationAllowed;}
			set{isMoveUpOperationAllowed = value;}
		}
		
		public bool IsMoveDownOperationAllowed
		{
			get{return isMoveDownOperationAllowed;}
			set{isMoveDownOperationAllowed = value;}
		}


		public bool IsGroupingAllowed
		{
			get { return isGroupingAllowed; }
			set { isGroupingAllowed = value; }
		}

		/// <summary>
		/// The getter casts the grid's data source, so it returns null when nothing is bound.
		/// </summary>
		public virtual DataTable Data
		{
			get { return (DataTable)tunedGrid1.grdData.DataSource; }
			set
			{
				// The layout is saved only when a table was already bound, so the first assignment
				// skips the save.
				if (tunedGrid1.grdData.DataSource != null)
				{
			        ForceSaveLayout();
				}

			    tunedGrid1.grdData.DataSource = value;
			    // Rebuilds the grid's columns from the new table before settings and the saved
			    // layout are applied to them.
			    tunedGrid1.grdData.RetrieveStructure();

                // IsMoveUpOperationAllowed and IsGroupingAllowed are read at this point, so set
                // them before assigning Data.
                ReadInitialGridSettings(tunedGrid1.grdData, this, !IsMoveUpOperationAllowed, IsGroupingAllowed);
                ForceRestoreLayout();
			}
		}

		/// <summary>
		/// Reads and writes the grid's selected row directly, with no copy.
		/// </summary>
		public DataRow CurrentRow
		{
			get {return tunedGrid1.SelectedRow;}
			set
			{
				tunedGrid1.SelectedRow = value;
			}
		}


		public string[] PkNames
		{
			get { return pkNames; }
			set { pkNames = value; }
		}

		#endregion Public Properties

		#region Public Methods

		public void OnCurrentRowChanged()
		{
			if (CurrentRowChanged != null)
				CurrentRowChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Every insert trigger (link or menu) comes through here, so the permission check applies
		/// to all of them. The edit, delete and move methods below follow the same pattern.
		/// </summary>
		public void OnInsertRow()
		{
			if (IsInsertOperationAllowed && (InsertRow != null))
				InsertRow(this, EventArgs.Empty);
		}

		public void OnEditCurrentRow()
		{
			if (IsEditOperationAllowed && (EditCurrentRow != null))
				EditCurrentRow(this, EventArgs.Empty);
		}

		public void OnDeleteCurrentRow()
		{
			if (IsDeleteOperationAllowed && (DeleteCurrentRow != null))
				DeleteCurrentRow(this, EventArgs.Empty);
		}

		public void OnMoveUpCurrentRow()
		{
			if (IsMoveUpOperationAllowed && (MoveUpCurrentRow != null))
				MoveUpCurrentRow(this, EventArgs.Empty);
		}
		
		public void OnMoveDownCurrentRow()
		{
			if (IsMoveDownOperationAllowed && (MoveDownCurrentRow != null))
				MoveDownCurrentRow(this, EventArgs.Empty);
		}

		#endregion Public Methods

        #region Event Handlers

		/// <summary>
		/// The order matters: the links must be sized and labelled before the menu copies their
		/// text. The saved layout is restored last.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			tunedGrid1.grdData.Focus();
			AdjustEntityLinks();
			AdjustContextMenu(true);
			// first time load initial layout
			ForceRestoreLayout();
		}

		private void grdData_RowDoubleClick(object sender, RowActionEventArgs e)
		{
            // CurrentRowChanged is raised first so listeners update the current row before they
            // handle the edit.
            OnCurrentRowChanged();
			OnEditCurrentRow();
		}

		private void grdData_KeyDown(object sender,KeyEventArgs e)
		{
			// Enter raises only the edit request, not CurrentRowChanged, and it is still subject
			// to IsEditOperationAllowed.
			if(e.KeyCode == Keys.Enter)
			{
				this.OnEditCurrentRow();
			}
		}

		private void lnkInsert_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnInsertRow();
		}

		private void lnkUpdate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnEditCurrentRow();
		}

		private void lnkDelete_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OnDeleteCurrentRow();
		}
		
		private void tunedGrid1_SelectedRowChanged(object sender, EventArgs e)
		{
			OnCurrentRowChanged();
		}
		#endregion Event Handlers

		/// <summary>
		/// The context menu handlers call the same On methods as the links, so both paths obey the
		/// same permission flags.
		/// </summary>
		private void cmdAddNew1_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.OnInsertRow();
		}

		private void cmdEdit1_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.OnEditCurrentRow();
		}

		private void cmdDelete1_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			this.OnDeleteCurrentRow();
		}
	}
}
