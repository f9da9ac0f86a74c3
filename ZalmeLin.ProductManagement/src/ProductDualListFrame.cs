/*
 * Provides a two-list product picker with available items on the left and selected items on the
 * right. ProductDualListFrame exposes both list views' items and raises SelectedProductChanged
 * after the base list-changed hook. ComponentDualListFrame covers the left list with a category
 * tree: adding moves a product node into lvSelected, and removing rebuilds product nodes under the
 * category nodes with matching ids. The ids of the selected products are cached in selectedItems
 * by SetSelectedList, and RemoveNode prunes tree nodes against that cache, so the cache must be
 * rebuilt before each prune.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace ZalmeLin.ProductManagement
{
	public class ProductDualListFrame: DualListFrame
	{
		public ProductDualListFrame()
		{
		}

		public ListView.ListViewItemCollection AllProduct
		{
			get { return this.lvAvailable.Items;}
		}
		public ListView.ListViewItemCollection SelectedProduct
		{
			get{return this.lvSelected.Items;}
		}

		/// <summary>
		/// Kept in an explicit field so DoOnSelecteObjectListChanged can invoke the combined
		/// delegate directly.
		/// </summary>
		private EventHandler selectedProductChanged;
		public event EventHandler SelectedProductChanged
		{
			add { selectedProductChanged = (EventHandler)Delegate.Combine(selectedProductChanged, value);  }
			remove {selectedProductChanged = (EventHandler)Delegate.Remove(selectedProductChanged, value); }
		}

		/// <summary>
		/// Base logic runs first, then subscribers get EventArgs.Empty.
		/// </summary>
		protected override void DoOnSelecteObjectListChanged()
		{
			base.DoOnSelecteObjectListChanged ();
			if(selectedProductChanged!=null)
				selectedProductChanged(this, System.EventArgs.Empty);
		}
	}

	public delegate void SelectedComponentChangedHandler(object sender, SelectedComponentChangedEventArgs e);

	public class ComponentDualListFrame: ProductDualListFrame
	{
      /// <summary>
      /// Docked over lvAvailable in the constructor, so the user picks from this tree rather than
      /// from the list view.
      /// </summary>
      private ZalmeLin.Framework.Components.TreeViewEx trAvailable;
		private SelectedComponentChangedHandler selectedComponentChanged;
		public event SelectedComponentChangedHandler SelectedComponentChanged
		{
			add { selectedComponentChanged = (SelectedComponentChangedHandler)Delegate.Combine(selectedComponentChanged, value);  }
			remove {selectedComponentChanged = (SelectedComponentChangedHandler)Delegate.Remove(selectedComponentChanged, value); }
		}
		/// <summary>
		/// Product ids currently in lvSelected; rebuilt by SetSelectedList and read by RemoveNode.
		/// </summary>
		private ArrayList selectedItems = new ArrayList();
	   /// <summary>
	   /// When greater than 0, the tree node for this product id is removed after remove-all and
	   /// whenever the tree becomes visible.
	   /// </summary>
	   private int currentProductId;
		private CategoryCollection categories;
      private System.Windows.Forms.ImageList ilProductTree;
      private System.ComponentModel.IContainer components;

		public ComponentDualListFrame(): base()
		{
			this.InitializeComponent();
			// Puts btRemoveAll 5 pixels below btRemove; with btRemove at Y=40 and height 23, it
			// lands at Y=68.
			this.btRemoveAll.Location = new System.Drawing.Point(btRemoveAll.Location.X, btRemove.Location.Y + btRemove.Height + 5);
			this.lvSelected.SelectedIndexChanged +=new EventHandler(lvSelected_SelectedIndexChanged);

			this.trAvailable = new ZalmeLin.Framework.Components.TreeViewEx();
			// As a child of lvAvailable filling its client area, the tree hides the list view's
			// own items.
			this.lvAvailable.Controls.Add(trAvailable);
			this.trAvailable.Dock = DockStyle.Fill;
			this.trAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.trAvailable.ImageList = this.ilProductTree;
			this.trAvailable.ImageIndex = 0;
			this.trAvailable.SelectedImageIndex = 0;
			this.trAvailable.DoubleClick +=new EventHandler(this.trAvailable_DoubleClick);

		   this.trAvailable.LazyReading = true;

			// Click and Enter go through the same handler so button states refresh even when the
			// selected node does not change.
			this.trAvailable.SelectedNodeChanged += new EventHandler(this.trAvailableSelectedNodeChanged);
			this.trAvailable.Click += new EventHandler(trAvailableSelectedNodeChanged);
			this.trAvailable.Enter += new EventHandler(trAvailableSelectedNodeChanged);
         this.Load += new EventHandler(this.ComponentDualListFrame_Load);
		}

		private void trAvailableSelectedNodeChanged(object sender, EventArgs e)
		{
			UpdateButtons();
			DoOnChanged();
		}

		protected virtual void OnSelectedComponentChanged(SelectedComponentChangedEventArgs e)
		{
         if (selectedComponentChanged != null)
			{
				selectedComponentChanged(this, e);
			}
		}

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ComponentDualListFrame));
         this.ilProductTree = new System.Windows.Forms.ImageList(this.components);
         this.pnLeft.SuspendLayout();
         this.pnRight.SuspendLayout();
         this.pnCenter.SuspendLayout();
         this.pnButtons.SuspendLayout();
         this.pnMoveButtons.SuspendLayout();
         this.SuspendLayout();
         // 
         // pnLeft
         // 
         this.pnLeft.Name = "pnLeft";
         // 
         // lbLeftList
         // 
         this.lbLeftList.Name = "lbLeftList";
         this.lbLeftList.TabIndex = 0;
         // 
         // pnRight
         // 
         this.pnRight.Name = "pnRight";
         // 
         // lbRightList
         // 
         this.lbRightList.Name = "lbRightList";
         this.lbRightList.TabIndex = 3;
         // 
         // lvSelected
         // 
         this.lvSelected.Name = "lvSelected";
         this.lvSelected.TabIndex = 0;
         // 
         // chRightColumn
         // 
         this.chRightColumn.Width = 156;
         // 
         // pnCenter
         // 
         this.pnCenter.Name = "pnCenter";
         // 
         // pnButtons
         // 
         this.pnButtons.Name = "pnButtons";
         // 
         // pnMoveButtons
         // 
         this.pnMoveButtons.Name = "pnMoveButtons";
         // 
         // btMoveUp
         // 
         this.btMoveUp.Name = "btMoveUp";
         this.btMoveUp.TabIndex = 0;
         // 
         // btMoveDown
         // 
         this.btMoveDown.Name = "btMoveDown";
         this.btMoveDown.TabIndex = 1;
         // 
         // btnAdd
         // 
         this.btnAdd.Name = "btnAdd";
         this.btnAdd.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
         this.btnAdd.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
         this.btnAdd.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
         this.btnAdd.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
         this.btnAdd.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
         this.btnAdd.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
         this.btnAdd.TabIndex = 0;
         // 
         // btRemove
         // 
         this.btRemove.Name = "btRemove";
         this.btRemove.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
         this.btRemove.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
         this.btRemove.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
         this.btRemove.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
         this.btRemove.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
         this.btRemove.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
         this.btRemove.TabIndex = 1;
         // 
         // btAddAll
         // 
         this.btAddAll.Name = "btAddAll";
         this.btAddAll.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
         this.btAddAll.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
         this.btAddAll.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
         this.btAddAll.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
         this.btAddAll.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
         this.btAddAll.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
         this.btAddAll.TabIndex = 2;
         // 
         // btRemoveAll
         // 
         this.btRemoveAll.Name = "btRemoveAll";
         this.btRemoveAll.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
         this.btRemoveAll.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
         this.btRemoveAll.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
         this.btRemoveAll.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
         this.btRemoveAll.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
         this.btRemoveAll.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
         this.btRemoveAll.TabIndex = 3;
         // 
         // lvAvailable
         // 
         this.lvAvailable.Name = "lvAvailable";
         this.lvAvailable.Scrollable = false;
         this.lvAvailable.TabIndex = 0;
         // 
         // chLeftColumn
         // 
         this.chLeftColumn.Width = 156;
         // 
         // ilProductTree
         // 
         this.ilProductTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
         this.ilProductTree.ImageSize = new System.Drawing.Size(16, 16);
         this.ilProductTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilProductTree.ImageStream")));
         this.ilProductTree.TransparentColor = System.Drawing.Color.Transparent;
         // 
         // ComponentDualListFrame
         // 
         this.AvailableItems = new object[0];
         this.Name = "ComponentDualListFrame";
         this.SelectedItems = new object[0];
         this.pnLeft.ResumeLayout(false);
         this.pnRight.ResumeLayout(false);
         this.pnCenter.ResumeLayout(false);
         this.pnButtons.ResumeLayout(false);
         this.pnMoveButtons.ResumeLayout(false);
         this.ResumeLayout(false);

      }

		public CategoryCollection Categories
		{
			get{return this.categories;}
			set{this.categories = value;}
		}

		/// <summary>
		/// Copies the current selection into a new array, so the event args do not depend on the
		/// live SelectedItems collection.
		/// </summary>
		private void lvSelected_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListViewItem[] selIt = new ListViewItem[lvSelected.SelectedItems.Count];
			int i = 0;
			foreach(ListViewItem lvItem in lvSelected.SelectedItems)
			{
				selIt[i] = lvItem;
				i++;
			}

			this.OnSelectedComponentChanged(new SelectedComponentChangedEventArgs(selIt));
		}

		public TreeNodeCollection Nodes
		{
         get{return this.trAvailable.Nodes;}
		}

      public ZalmeLin.Framework.Components.TreeViewEx TreeView
      {
         get{return this.trAvailable;}
      }

		[System.ComponentModel.Browsable(false)]
	   public int CurrentProductId
      {
         get{return this.currentProductId;}
         set{this.currentProductId = value;}
      }

		public void RemoveNodeNotInList()
		{
			// Must run first because RemoveNode decides what to prune from selectedItems.
			SetSelectedList();
         this.RemoveNode(trAvailable.Nodes);
		}

		private void SetSelectedList()
		{
			this.selectedItems.Clear();
			foreach(ListViewItem lvItem in lvSelected.Items)
			{
				// Items whose Tag is not a Product are left out of the cache, so their tree nodes
				// are never pruned.
				if(lvItem.Tag != null && lvItem.Tag is Product)
				{
					this.selectedItems.Add(((Product)lvItem.Tag).Id);
				}
			}
		}

		public virtual void AddNodeToSelected(TreeNode node)
		{
			// Ignores null and nodes that belong to another tree; the node leaves the tree, and
			// its Tag moves to a new list item whose text comes from GetObjectText.
			if(node == null || node.TreeView != this.trAvailable) return;

         node.Remove();
         ListViewItem item = new ListViewItem(GetObjectText(node.Tag));
         item.ImageIndex = GetImageIndex(item);
         item.Tag = node.Tag;
         this.lvSelected.Items.Add(item);
         item.ImageIndex = GetImageIndex(item);
		}

		protected override void btAdd_Click(object sender, System.EventArgs e)
		{
			// Nothing happens without a selected tree node.
			if(this.trAvailable.SelectedNode == null) return;
			using (new ZalmeLin.Framework.Gui.WaitCursor())
			{
				this.trAvailable.BeginUpdate();
				this.lvSelected.BeginUpdate();
				try
				{
                  AddNodeToSelected(this.trAvailable.SelectedNode);
   					this.trAvailable.SelectedNode = null;
				}
				finally
				{
					this.UpdateListsColWidth();
					this.trAvailable.EndUpdate();
					this.lvSelected.EndUpdate();
					this.UpdateButtons();
					this.DoOnChanged();
               this.DoOnSelecteObjectListChanged();
				}
			}
			// Prunes the tree again so that no product shown in lvSelected stays in it.
			this.SetSelectedList();
         this.RemoveNode(trAvailable.Nodes);
		}

		protected override void btRemove_Click(object sender, System.EventArgs e)
		{
			// Only the first selected item gets its node rebuilt in the tree; the base method then
			// removes the list items.
			if(this.lvSelected.SelectedItems.Count > 0)
			{
				Product product = (Product)this.lvSelected.SelectedItems[0].Tag;
            AddNode(this.trAvailable.Nodes,  product);
            
			}
			base.btRemove_Click(sender, e);
			SetSelectedList();
		}

		protected override void btRemoveAll_Click(object sender, System.EventArgs e)
		{
			Hashtable productList = new Hashtable(lvSelected.SelectedItems.Count);
			// Groups every selected product by category id; products A and B in category 3 and C
			// in category 5 give {3:[A,B], 5:[C]}.
			foreach (ListViewItem item in this.lvSelected.Items)
			{
				Product product = (Product)item.Tag;
				int productCategoryID = product.Category.Id;
				if(productList.Contains(productCategoryID))
				{
					((ArrayList)productList[productCategoryID]).Add(product);
				}
				else
				{
					ArrayList productArrayList = new ArrayList();
					productArrayList.Add(product);
					productList.Add(productCategoryID, productArrayList);
				}
			}
			AddAllNodes(this.trAvailable.Nodes, productList);
			base.btRemoveAll_Click(sender, e);
			SetSelectedList();
         // Re-adding all nodes may have restored the current product, so its node is taken out
         // again.
         if(currentProductId > 0)
            RemoveCurrentProductNode(trAvailable.Nodes, currentProductId);
		}

      /// <summary>
      /// Depth-first: children are walked before the node's own additions, so new product nodes are
      /// not visited. Each Category node whose id is a key gets one new node per product and is
      /// expanded.
      /// </summary>
      void AddAllNodes(TreeNodeCollection nodes, Hashtable produrtsForAdd)
      {
         foreach (TreeNode node in nodes)
         {
            if (node.Nodes.Count > 0)
            {
               AddAllNodes(node.Nodes, produrtsForAdd);
            }
            if (node.Tag is Category && produrtsForAdd.Contains(((Category)node.Tag).Id))
            {// product for category is exist
               int categoryId = ((Category)node.Tag).Id;
               ArrayList addedProducts = (ArrayList)produrtsForAdd[categoryId];
               foreach (Product product in addedProducts)
               {
                  TreeNode addTreeNode = CreateNodeByProduct(product);
                  node.Nodes.Add(addTreeNode);
               }
               node.Expand();
            }
         }
      }

      protected TreeNode CreateNodeByProduct(Product product)
      {
         TreeNode tn = new TreeNode(product.Name);
         // Index 1 marks product nodes; the tree's default image index 0 is used for every other
         // node.
         tn.ImageIndex = 1;
         tn.SelectedImageIndex = 1;
         tn.Tag = product;
         return tn;
      }

		/// <summary>
		/// Every Category node at any depth whose id matches the product's category receives its
		/// own new node.
		/// </summary>
		private void AddNode(TreeNodeCollection nodes, Product product)
		{
			foreach (TreeNode node in nodes)
			{
            if (node.Nodes.Count>0)
				{
               AddNode(node.Nodes, product);
				}
            if (node.Tag is Category && ((Category)node.Tag).Id == product.Category.Id)
            {// product for category is exist
               TreeNode tn = CreateNodeByProduct(product);

               node.Nodes.Add(tn);
               node.Expand();
            }
         }
		}

		private void RemoveNode(TreeNodeCollection nodes)
		{		
			// Iterates over a copy because node.Remove changes the collection being walked.
			TreeNode[] nodeList = new TreeNode[nodes.Count];
			nodes.CopyTo(nodeList, 0);
			foreach (TreeNode node in nodeList)
			{
				// With an empty cache there is nothing to prune, so this level stops at once.
				if(this.selectedItems ==null || this.selectedItems.Count == 0)
					return;
				if(node.Nodes.Count>0)
				{
               RemoveNode(node.Nodes);			
				}
				if(node.Tag is Product)
				{
					if(this.selectedItems.Contains(((Product)node.Tag).Id))
					{
						node.Remove();
					}
				}
			}
		}

		/// <summary>
		/// Attached on Load; selects the lvAvailable items whose product id matches the product on
		/// the selected tree node.
		/// </summary>
		private void trAvailable_SelectedNodeChanged(object sender, System.EventArgs e)
		{
			this.UnselectAllListViewItems(this.lvAvailable);
			if(this.trAvailable.SelectedNode.Tag is Product)
			{
				int productId = ((Product)this.trAvailable.SelectedNode.Tag).Id;
				foreach (ListViewItem lvItem in this.lvAvailable.Items)
				{
					if(productId == ((Product)lvItem.Tag).Id)
					{
						lvItem.Selected = true;
					}
				}
			}
			else
			{
				UnselectAllListViewItems(this.lvAvailable);
			}
		}

		private void UnselectAllListViewItems(ListView listView)
		{
			foreach (ListViewItem lvItem in this.lvAvailable.Items)
			{
				lvItem.Selected = false;
			}
		}

		private void ComponentDualListFrame_Load(object sender, System.EventArgs e)
		{
			this.RemoveNodeNotInList();
			// Attached only after the first prune, so the initial pruning does not fire these
			// handlers.
			this.trAvailable.SelectedNodeChanged+=new EventHandler(trAvailable_SelectedNodeChanged);
			this.trAvailable.VisibleChanged +=new EventHandler(trAvailable_VisibleChanged);
		}

		private void trAvailable_VisibleChanged(object sender, EventArgs e)
		{
			// Re-prunes each time the tree is shown, because the lists may have changed while it
			// was hidden.
			if(this.trAvailable.Visible)
			{
				this.RemoveNodeNotInList();
            if(currentProductId > 0)
               RemoveCurrentProductNode(trAvailable.Nodes, currentProductId);
			}
		}

      private void RemoveCurrentProductNode(TreeNodeCollection nodes, int productId)
      {
         // A copy again, because matching nodes are removed during the loop.
         TreeNode[] nodeList = new TreeNode[nodes.Count];
         nodes.CopyTo(nodeList, 0);
         foreach (TreeNode node in nodeList)
         {
            if(node.Nodes.Count>0)
            {
               RemoveCurrentProductNode(node.Nodes, productId);
            }
            if(node.Tag is Product && productId == ((Product)node.Tag).Id)
            {
               node.Remove();
            }
         }
      }

		private void trAvailable_DoubleClick(object sender, EventArgs e)
		{
			// Double-click acts as Add only when Add is enabled, which means a product node is
			// selected.
			if(	this.btnAdd.Enabled)
				this.btAdd_Click(this.btnAdd, EventArgs.Empty);
		}

		protected override void UpdateButtons()
		{
			base.UpdateButtons ();
			// The null check on trAvailable covers any call made before the constructor creates
			// the tree.
			bool enable = this.trAvailable != null && this.trAvailable.SelectedNode != null && this.trAvailable.SelectedNode.Tag is Product;
			this.btnAdd.Enabled = enable;
			this.btAddAll.Enabled = enable;
		}

      public void ResetListView()
      {
         // ListView.Clear removes columns as well as items.
         this.lvSelected.Clear();
      }
    }

	public class SelectedComponentChangedEventArgs: System.EventArgs
	{
		private ListViewItem[] selItems;
		public SelectedComponentChangedEventArgs(ListViewItem[] selectedItems)
		{	
			this.selItems = selectedItems;
		}

		public ListViewItem[] SelectedItems
		{
			get{return this.selItems;}
			set{this.selItems = value;}
		}
	}
}
