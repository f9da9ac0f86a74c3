/*
 * A WinForms control that moves products between a category tree on the left and a flat list on
 * the right. Adding takes the selected tree node tagged with a Product, removes it from the tree
 * and appends a list item carrying the same Product. Removing walks the product's category path
 * down the tree and pastes a fresh node under the deepest matching category. Add, Remove and
 * RemoveAll raise SelectedObjectListChanged, while loading through SelectedItems or ReplaceItems
 * does not. After each user action, UpdateButtons recomputes the enabled state of the three
 * buttons, and layout is redone on load and on every resize.
 */
namespace ZalmeLin.ProductManagement
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ZalmeLin.Framework.Components;
	using Janus.Windows.EditControls;

	/// <summary>
	/// Tree nodes are told apart by their Tag: Category nodes are containers searched by Id, and
	/// Product nodes are the movable leaves.
	/// </summary>
	public class TreeAndListFrame : BaseFrame
	{
		private System.Windows.Forms.ImageList ilIcons16x16;

		protected System.Windows.Forms.Panel pnLeft;
		protected System.Windows.Forms.Label lbLeftList;
		protected System.Windows.Forms.Panel pnRight;
		protected System.Windows.Forms.Label lbRightList;
		protected System.Windows.Forms.ListView lvSelected;
		protected System.Windows.Forms.ColumnHeader chRightColumn;
		protected System.Windows.Forms.Panel pnCenter;
		protected System.Windows.Forms.Panel pnButtons;
		protected Janus.Windows.EditControls.UIButton btnAdd;
		protected Janus.Windows.EditControls.UIButton btRemove;
		protected Janus.Windows.EditControls.UIButton btRemoveAll;
		protected System.Windows.Forms.ColumnHeader chLeftColumn;
		private System.Windows.Forms.Panel pnlLeftBorder;
		private System.Windows.Forms.Panel pnlRightBorder;
		private TreeViewEx trAvailable;
		
		protected int availableImageIndex = -1;
		protected int selectedImageIndex = -1;
		protected System.Windows.Forms.ImageList images = null;
		protected System.Collections.Hashtable indexTable = new Hashtable();
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Backing delegate for SelectedObjectListChanged; it is invoked only through
		/// OnSelecteObjectListChanged.
		/// </summary>
		private EventHandler selectedObjectListChanged = null;
		
		
		public event EventHandler SelectedObjectListChanged 
		{ 
			add { selectedObjectListChanged += value; }
			remove { selectedObjectListChanged -= value; }
		}
		
		public TreeAndListFrame()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The tree is built here rather than in InitializeComponent, so it is added to
			// pnlLeftBorder only after the designer layout exists.
			trAvailable = new TreeViewEx();
			trAvailable.LazyReading = true;
			// A one-pixel padding lets the panel's colored background show around the borderless
			// tree as a frame.
			pnlLeftBorder.DockPadding.All = 1;
			trAvailable.AllowDrop = true;
			trAvailable.AutoStartDrag = false;
			trAvailable.BackColor = System.Drawing.SystemColors.Window;
			trAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			trAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
			trAvailable.ImageList = this.ilIcons16x16;
			trAvailable.HideSelection = false;
			trAvailable.ImageIndex = -1;
			trAvailable.ImeMode = System.Windows.Forms.ImeMode.On;
			// LazyReading is off while the root node is added and is turned back on at the end,
			// after the event handlers are attached.
			trAvailable.LazyReading = false;
			trAvailable.Location = new System.Drawing.Point(0, 0);
			trAvailable.Name = "trAvailable";
			trAvailable.Nodes.AddRange(new TreeNode [] {new System.Windows.Forms.TreeNode("Catalogue Content")});
			trAvailable.SelectedImageIndex = -1;
			trAvailable.Size = new System.Drawing.Size(160, 192);
			trAvailable.TabIndex = 3;
			
			trAvailable.SelectedNodeChanged += new EventHandler(trAvailable_SelectedNodeChanged);
			trAvailable.DoubleClick += new EventHandler(trAvailable_DoubleClick); 
			trAvailable.LazyReading = true;
			
			this.pnlLeftBorder.Controls.Add(trAvailable);
			LayoutControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TreeAndListFrame));
			this.ilIcons16x16 = new System.Windows.Forms.ImageList(this.components);
			this.pnLeft = new System.Windows.Forms.Panel();
			this.pnlLeftBorder = new System.Windows.Forms.Panel();
			this.lbLeftList = new System.Windows.Forms.Label();
			this.chLeftColumn = new System.Windows.Forms.ColumnHeader();
			this.pnCenter = new System.Windows.Forms.Panel();
			this.pnButtons = new System.Windows.Forms.Panel();
			this.btRemoveAll = new Janus.Windows.EditControls.UIButton();
			this.btRemove = new Janus.Windows.EditControls.UIButton();
			this.btnAdd = new Janus.Windows.EditControls.UIButton();
			this.pnRight = new System.Windows.Forms.Panel();
			this.pnlRightBorder = new System.Windows.Forms.Panel();
			this.lvSelected = new System.Windows.Forms.ListView();
			this.chRightColumn = new System.Windows.Forms.ColumnHeader();
			this.lbRightList = new System.Windows.Forms.Label();
			this.pnLeft.SuspendLayout();
			this.pnCenter.SuspendLayout();
			this.pnButtons.SuspendLayout();
			this.pnRight.SuspendLayout();
			this.pnlRightBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// ilIcons16x16
			// 
			this.ilIcons16x16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilIcons16x16.ImageSize = new System.Drawing.Size(16, 16);
			this.ilIcons16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons16x16.ImageStream")));
			this.ilIcons16x16.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnLeft
			// 
			this.pnLeft.Controls.Add(this.pnlLeftBorder);
			this.pnLeft.Controls.Add(this.lbLeftList);
			this.pnLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnLeft.Location = new System.Drawing.Point(0, 0);
			this.pnLeft.Name = "pnLeft";
			this.pnLeft.Size = new System.Drawing.Size(160, 208);
			this.pnLeft.TabIndex = 8;
			// 
			// pnlLeftBorder
			// 
			this.pnlLeftBorder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.pnlLeftBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeftBorder.Location = new System.Drawing.Point(0, 16);
			this.pnlLeftBorder.Name = "pnlLeftBorder";
			this.pnlLeftBorder.Size = new System.Drawing.Size(160, 192);
			this.pnlLeftBorder.TabIndex = 9;
			// 
			// lbLeftList
			// 
			this.lbLeftList.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbLeftList.Location = new System.Drawing.Point(0, 0);
			this.lbLeftList.Name = "lbLeftList";
			this.lbLeftList.Size = new System.Drawing.Size(160, 16);
			this.lbLeftList.TabIndex = 8;
			this.lbLeftList.Text = "Available";
			this.lbLeftList.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// chLeftColumn
			// 
			this.chLeftColumn.Text = "Column";
			this.chLeftColumn.Width = 144;
			// 
			// pnCenter
			// 
			this.pnCenter.Controls.Add(this.pnButtons);
			this.pnCenter.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnCenter.Location = new System.Drawing.Point(160, 0);
			this.pnCenter.Name = "pnCenter";
			this.pnCenter.Size = new System.Drawing.Size(40, 208);
			this.pnCenter.TabIndex = 9;
			// 
			// pnButtons
			// 
			this.pnButtons.Controls.Add(this.btRemoveAll);
			this.pnButtons.Controls.Add(this.btRemove);
			this.pnButtons.Controls.Add(this.btnAdd);
			this.pnButtons.Location = new System.Drawing.Point(5, 32);
			this.pnButtons.Name = "pnButtons";
			this.pnButtons.Size = new System.Drawing.Size(30, 88);
			this.pnButtons.TabIndex = 0;
			// 
			// btRemoveAll
			// 
			this.btRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btRemoveAll.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btRemoveAll.Enabled = false;
			this.btRemoveAll.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.btRemoveAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btRemoveAll.Location = new System.Drawing.Point(0, 58);
			this.btRemoveAll.Name = "btRemoveAll";
			this.btRemoveAll.ShowFocusRectangle = false;
			this.btRemoveAll.Size = new System.Drawing.Size(30, 23);
			this.btRemoveAll.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btRemoveAll.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btRemoveAll.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btRemoveAll.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btRemoveAll.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btRemoveAll.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btRemoveAll.TabIndex = 11;
			this.btRemoveAll.Text = "<<";
			this.btRemoveAll.ToolTipText = "Remove all products";
			this.btRemoveAll.UseThemes = false;
			this.btRemoveAll.Click += new System.EventHandler(this.btRemoveAll_Click);
			// 
			// btRemove
			// 
			this.btRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btRemove.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btRemove.Enabled = false;
			this.btRemove.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.btRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btRemove.Location = new System.Drawing.Point(0, 29);
			this.btRemove.Name = "btRemove";
			this.btRemove.ShowFocusRectangle = false;
			this.btRemove.Size = new System.Drawing.Size(30, 23);
			this.btRemove.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btRemove.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btRemove.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btRemove.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btRemove.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btRemove.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btRemove.TabIndex = 7;
			this.btRemove.Text = "<";
			this.btRemove.ToolTipText = "Remove selected product";
			this.btRemove.UseThemes = false;
			this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdd.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btnAdd.Enabled = false;
			this.btnAdd.FlatBorderColor = System.Drawing.Color.FromArgb(114, 152, 189);
			this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnAdd.Location = new System.Drawing.Point(0, 0);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.ShowFocusRectangle = false;
			this.btnAdd.Size = new System.Drawing.Size(30, 23);
			this.btnAdd.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnAdd.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnAdd.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnAdd.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
			this.btnAdd.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(244, 244, 244);
			this.btnAdd.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = ">";
			this.btnAdd.ToolTipText = "Add selected product";
			this.btnAdd.UseThemes = false;
			this.btnAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// pnRight
			// 
			this.pnRight.Controls.Add(this.pnlRightBorder);
			this.pnRight.Controls.Add(this.lbRightList);
			this.pnRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnRight.Location = new System.Drawing.Point(200, 0);
			this.pnRight.Name = "pnRight";
			this.pnRight.Size = new System.Drawing.Size(160, 208);
			this.pnRight.TabIndex = 10;
			// 
			// pnlRightBorder
			// 
			this.pnlRightBorder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.pnlRightBorder.Controls.Add(this.lvSelected);
			this.pnlRightBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRightBorder.Location = new System.Drawing.Point(0, 16);
			this.pnlRightBorder.Name = "pnlRightBorder";
			this.pnlRightBorder.Size = new System.Drawing.Size(160, 192);
			this.pnlRightBorder.TabIndex = 10;
			// 
			// lvSelected
			// 
			this.lvSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvSelected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.chRightColumn});
			this.lvSelected.FullRowSelect = true;
			this.lvSelected.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvSelected.HideSelection = false;
			this.lvSelected.Location = new System.Drawing.Point(1, 1);
			this.lvSelected.Name = "lvSelected";
			this.lvSelected.Size = new System.Drawing.Size(158, 190);
			this.lvSelected.TabIndex = 5;
			this.lvSelected.View = System.Windows.Forms.View.List;
			this.lvSelected.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvSelected_MouseDown);
			this.lvSelected.Click += new System.EventHandler(this.lvSelected_Click);
			this.lvSelected.ItemActivate += new System.EventHandler(this.lvAvailable_SelectedIndexChanged);
			this.lvSelected.DoubleClick += new System.EventHandler(this.btRemove_Click);
			this.lvSelected.SelectedIndexChanged += new System.EventHandler(this.lvAvailable_SelectedIndexChanged);
			// 
			// chRightColumn
			// 
			this.chRightColumn.Text = "Column";
			this.chRightColumn.Width = 999999;
			// 
			// lbRightList
			// 
			this.lbRightList.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbRightList.Location = new System.Drawing.Point(0, 0);
			this.lbRightList.Name = "lbRightList";
			this.lbRightList.Size = new System.Drawing.Size(160, 16);
			this.lbRightList.TabIndex = 9;
			this.lbRightList.Text = "Selected";
			this.lbRightList.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// TreeAndListFrame
			// 
			this.Controls.Add(this.pnRight);
			this.Controls.Add(this.pnCenter);
			this.Controls.Add(this.pnLeft);
			this.Name = "TreeAndListFrame";
			this.Size = new System.Drawing.Size(360, 208);
			this.Load += new System.EventHandler(this.DualListFrame_Load);
			this.pnLeft.ResumeLayout(false);
			this.pnCenter.ResumeLayout(false);
			this.pnButtons.ResumeLayout(false);
			this.pnRight.ResumeLayout(false);
			this.pnlRightBorder.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The left panel takes half of the width left beside the center strip, and pnRight fills
		/// the rest. The button panel is centered vertically. At the designer size of 360x208 with
		/// a 40-wide center and 88-high buttons, this gives pnLeft.Width 160 and a button Y of
		/// 104-44 = 60.
		/// </summary>
		protected virtual void LayoutControls()
		{
			pnButtons.Location = new Point(pnButtons.Location.X,(this.Height/2 - pnButtons.Height/2));
			pnLeft.Width = (this.Width - pnCenter.Width)/2;
		}

		private void FixDotNetBugs()
		{
			// FIXES .NET BUG ON TREEVIEW CONTROL
			Size originalSize = new Size(trAvailable.Size.Width,trAvailable.Size.Height);
			// Shrinking the tree to width 1 and restoring its size forces it through a real size
			// change once the control is loaded.
			trAvailable.Size = new Size(1, trAvailable.Size.Height);	
			trAvailable.Size = originalSize;
		}


		private void DualListFrame_Load(object sender, System.EventArgs e)
		{
			LayoutControls();
			FixDotNetBugs();

			// toolbar buttons status
			UpdateButtons();

		}

		/// <summary>
		/// Relayout on every resize keeps the two lists equal in width and the buttons centered.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			LayoutControls();
		}

		/// <summary>
		/// Callers fill the tree through this collection, and the Tag of each node decides whether
		/// it can be added.
		/// </summary>
		public System.Windows.Forms.TreeNodeCollection Nodes
		{
			get	{ return trAvailable.Nodes;	}
		}
		
		public TreeViewEx TreeView
		{
			get	{ return trAvailable; }
		}

		public bool LazyReading
		{
			get { return trAvailable.LazyReading; }
			set	{ trAvailable.LazyReading = value;	} 	
		}

		public System.Windows.Forms.ListView ListView
		{
			get { return lvSelected; }
		}


		private void trAvailable_SelectedNodeChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		
		/// <summary>
		/// Add is enabled for any selected node whose Tag is not a Category, and disabled when
		/// nothing is selected.
		/// </summary>
		protected virtual void UpdateAddButton()
		{
			if (trAvailable.SelectedNode == null) 
			{ 
				btnAdd.Enabled = false; 
				return; 
			}

			object objTag = trAvailable.SelectedNode.Tag;
			btnAdd.Enabled = objTag is Category ? false : true;
		}

		private void lvAvailable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void lvSelected_Click(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// Remove is enabled only while at least one list item is selected.
		/// </summary>
		private void UpdateRemoveButton()
		{
			btRemove.Enabled = (lvSelected.SelectedItems.Count == 0) ? false : true;
		}

		/// <summary>
		/// Only the first selected item is moved back, even when several are selected. The list
		/// item is removed last because RemoveListItem changes the selection.
		/// </summary>
		private void RemoveFromList()
		{
			if (lvSelected.SelectedItems.Count == 0) { return; }
			
			Product removedObject = (Product)lvSelected.SelectedItems[0].Tag;
			
			IList path = removedObject.Category.Path;
			TreeNode node = ExpandOnPath(path);
			PasteNewNode(node, removedObject);
			RemoveListItem(lvSelected.SelectedItems[0]);
			
			OnSelecteObjectListChanged();
		}

		/// <summary>
		/// Keeps a selection near the removed position. With items A,B,C, removing B (index 1)
		/// selects C, now at index 1. Removing C (index 2) makes Count equal 2, so B at index 1 is
		/// selected. Removing the only item leaves nothing selected.
		/// </summary>
		private void RemoveListItem(ListViewItem item)
		{
			int indexItem = item.Index;
			
			lvSelected.Items.Remove(item);
			if (lvSelected.Items.Count == 0) 
				return;

			if (indexItem == 0)
			{
				lvSelected.Items[indexItem].Selected = true;
				return;
			}

			if (indexItem > 0 && lvSelected.Items.Count == indexItem)
			{
				lvSelected.Items[indexItem-1].Selected = true;
				return;
			}

			lvSelected.Items[indexItem].Selected = true;
			
		}

		/// <summary>
		/// Builds a new node for the same Product instance, using image index 1 for both states.
		/// Expanding the parent makes the returned product visible.
		/// </summary>
		private void PasteNewNode(TreeNode node, Product product)
		{
			TreeNode productNode = new TreeNode(product.Name , 1, 1);
			productNode.Tag = product;
			node.Nodes.Add(productNode);
			node.Expand();
		}

		/// <summary>
		/// Descends one tree level per path entry, matching categories by Id and expanding each
		/// match, so the path must run from the top category down. It stops at the first level with
		/// no match and returns the deepest node found, or null if the path is empty or its first
		/// entry is not found.
		/// </summary>
		private TreeNode ExpandOnPath(IList path)
		{
			TreeNode result = null;
			TreeNodeCollection nodes = trAvailable.Nodes;

			foreach (Category category in path)
			{
				TreeNode node = SearchCategoryInLevel(nodes, category.Id);
				
				if (node == null) { break; }
				
				result = node;
				node.Expand();
				nodes = node.Nodes;
			}

			return result;
		}

		/// <summary>
		/// Linear search of one level that skips nodes not tagged with a Category and returns the
		/// first node whose Id matches.
		/// </summary>
		private TreeNode SearchCategoryInLevel(TreeNodeCollection nodes, int categoryId)
		{
			foreach (TreeNode node in nodes)
			{
				object theItem = node.Tag;
				
				if (!(theItem is Category))
					continue;
				
				Category nodeItem = (Category)theItem;
				
				if (nodeItem.Id != categoryId) 
					continue;
				
				return node;
			}

			return null;
		}


		protected virtual void btRemove_Click(object sender, System.EventArgs e)
		{
			RemoveFromList();
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			UpdateAddButton();
			UpdateRemoveButton();
			UpdateRemoveAllButton();
		}

		private void UpdateRemoveAllButton()
		{
			btRemoveAll.Enabled = (lvSelected.Items.Count == 0) ? false : true;
		}


		protected virtual void btRemoveAll_Click(object sender, System.EventArgs e)
		{
			RemoveAll();
		}


		/// <summary>
		/// Each product is pasted back under its category before its item is removed. The buttons
		/// and the change event are handled once, after the loop.
		/// </summary>
		private void RemoveAll()
		{
			foreach (ListViewItem item in lvSelected.Items)
			{
				Product removedObject = (Product)item.Tag;
				IList path = removedObject.Category.Path;
				TreeNode node = ExpandOnPath(path);
				
				PasteNewNode(node, removedObject);
				RemoveListItem(item);
			}

			UpdateButtons();
			OnSelecteObjectListChanged();
		}


		/// <summary>
		/// Clicking empty space clears the first selected item, so the Remove button disables in
		/// the UpdateButtons call below.
		/// </summary>
		private void lvSelected_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (lvSelected.GetItemAt(e.X,e.Y) == null)
			{
				if (lvSelected.SelectedItems.Count > 0)
					lvSelected.SelectedItems[0].Selected = false;
			}
			
			UpdateButtons();
		}

		private void trAvailable_DoubleClick(object sender, System.EventArgs e)
		{
			Add();
			UpdateButtons();
		}

		protected virtual void btAdd_Click(object sender, System.EventArgs e)
		{
			Add();
			UpdateButtons();
		}

		/// <summary>
		/// Nodes that are not tagged with a Product, such as categories or the untagged root, are
		/// ignored. The node is captured before it leaves the tree.
		/// </summary>
		private void Add()
		{
			if (trAvailable.SelectedNode == null) { return; }
			if (!(trAvailable.SelectedNode.Tag is Product)) { return; }
	
			TreeNode  node    = trAvailable.SelectedNode;
			Product   product = (Product)node.Tag;
			
			ListViewItem item = new ListViewItem(product.Name); 
			item.Tag = product;

			trAvailable.Nodes.Remove(trAvailable.SelectedNode);
			lvSelected.Items.Add(item);
			OnSelecteObjectListChanged();
		}

		/// <summary>
		/// The getter returns the Tags in list order. The setter loads items only when the list is
		/// empty (see SetSelectedItems).
		/// </summary>
		public object[] SelectedItems
		{
			get
			{
				return GetListItems(lvSelected);
			}

			set
			{
				SetSelectedItems(value);
			}
		}
		
		/// <summary>
		/// Copies each item's Tag into a new array, so an empty list yields an empty array.
		/// </summary>
		protected object[] GetListItems(ListView listView)
		{
			ArrayList result = new ArrayList();
			for (int i = 0; i < listView.Items.Count; i++)
			{
				result.Add(listView.Items[i].Tag);
			}
			object[] objects = new object[result.Count];
			result.CopyTo(objects);
			
			return objects;
		}
		
		
		/// <summary>
		/// Raises the event with this control as the sender, and does nothing when there are no
		/// subscribers.
		/// </summary>
		protected virtual void OnSelecteObjectListChanged()
		{
			if (selectedObjectListChanged != null) 
			{			
				selectedObjectListChanged(this, EventArgs.Empty);
			}
		}


		/// <summary>
		/// Does nothing if the list already holds items. Each element is cast to Product by the
		/// foreach, so any other type throws, and EndUpdate in the finally block resumes painting
		/// anyway. The tree is not changed, and no change event or button update follows.
		/// </summary>
		protected void SetSelectedItems(object[] objArray)
		{
			if (lvSelected.Items.Count > 0)
				return;

			try
			{
				
				lvSelected.BeginUpdate();

				foreach (Product product in objArray)
				{
					ListViewItem item = new ListViewItem(product.Name);
					item.Tag = product;
					lvSelected.Items.Add(item);
				}
			}
			finally 
			{ 
				lvSelected.EndUpdate(); 
			}
		}

		/// <summary>
		/// A null or empty array leaves the list as it is, so this cannot clear it. Otherwise the
		/// list is cleared and reloaded without touching the tree, raising the event or updating
		/// the buttons.
		/// </summary>
		public void ReplaceItems(object[] objArray)
		{
			if (objArray == null || objArray.Length == 0) return;

			try
			{
				lvSelected.BeginUpdate();
				lvSelected.Items.Clear();

				foreach (Product product in objArray)
				{
					ListViewItem item = new ListViewItem(product.Name);
					item.Tag = product;
					lvSelected.Items.Add(item);
				}
			}
			finally 
			{ 
				lvSelected.EndUpdate(); 
			}			
		}
		

		/// <summary>
		/// The getter reads only the right label, while the setter aligns both.
		/// </summary>
		public ContentAlignment CaptionTextAlign 
		{
			get	{ return lbRightList.TextAlign;	}
			set
			{ 
				lbLeftList.TextAlign = lbRightList.TextAlign = 	value;
			}
		}

		public string AvailableListCaption
		{
			get { return lbLeftList.Text; }
			set { lbLeftList.Text = value; }
		}

		public Color AvailableListCaptionBackColor 
		{
			get { return lbLeftList.BackColor; }
			set { lbLeftList.BackColor = value; }
		}

		public Color AvailableListCaptionForeColor
		{
			get { return lbLeftList.ForeColor; }
			set	{ lbLeftList.ForeColor = value;	}
		}

		public Font CaptionFont 
		{
			get	{ return lbRightList.Font; }
			set	{ lbLeftList.Font = lbRightList.Font = value; } 
		}

		/// <summary>
		/// The setter resizes both labels to the new height, keeping their widths, while the getter
		/// reports the right label's height.
		/// </summary>
		public int CaptionHeight 
		{
			get	{ return lbRightList.Height; }
			set
			{ 
				lbLeftList.Size = new Size(lbLeftList.Width,value);
				lbRightList.Size = new Size(lbRightList.Width,value);
			} 
		}


		public string SelectedListCaption
		{
			get	{ return lbRightList.Text;	}
			set	{ lbRightList.Text = value; }
		}

		public Color SelectedListCaptionBackColor 
		{
			get	{ return lbRightList.BackColor;	}
			set	{ lbRightList.BackColor = value; }
		}

		public Color SelectedListCaptionForeColor
		{
			get	{ return lbRightList.ForeColor; }
			set	{ lbRightList.ForeColor = value; }
		}

	}
}
