/*
 * Provides a two-list picker in which objects move between an "available" list and a "selected"
 * list, either one by one with the arrow buttons, by double-click or Space, or all at once. Each
 * list item carries its object in Tag, and all reads and writes of the lists go through those
 * Tags. Callers set AvailableItems first, which rebuilds both lists and records each object's
 * original position in indexTable, and can then set SelectedItems to move matching objects across.
 * Every bulk change runs inside BeginUpdate/EndUpdate, then refreshes column widths and button
 * states and raises OnChanged. Only the four button handlers also raise
 * OnSelectedObjectListChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Gui;

namespace ZalmeLin.ProductManagement
{
	public class DualListFrame : BaseFrame
	{		
		protected System.Windows.Forms.Panel pnLeft;
		protected System.Windows.Forms.Label lbLeftList;
		protected System.Windows.Forms.Panel pnRight;
		protected System.Windows.Forms.Label lbRightList;
		protected System.Windows.Forms.ListView lvSelected;
		protected System.Windows.Forms.ColumnHeader chRightColumn;		
		protected System.Windows.Forms.Panel pnCenter;
		protected System.Windows.Forms.Panel pnButtons;
		protected System.Windows.Forms.Panel pnMoveButtons;
		protected System.Windows.Forms.Button btMoveUp;		 
		protected System.Windows.Forms.Button btMoveDown;
		protected Janus.Windows.EditControls.UIButton btnAdd;		
		protected Janus.Windows.EditControls.UIButton btRemove;		
		protected Janus.Windows.EditControls.UIButton btAddAll;
		protected Janus.Windows.EditControls.UIButton btRemoveAll;
		protected System.Windows.Forms.ListView lvAvailable;
		protected System.Windows.Forms.ColumnHeader chLeftColumn;
		private System.Windows.Forms.Panel pnlLeftBorder;
		private System.Windows.Forms.Panel pnlRightBorder;

		/// <summary>
		/// Image indexes applied to items in each list; -1 leaves items without an image until a
		/// real index is set.
		/// </summary>
		protected int availableImageIndex = -1;
		protected int selectedImageIndex = -1;
		protected ImageList images = null;
		/// <summary>
		/// Maps each object passed to SetAvailableItems to its position in that array, so a removed
		/// item can return to its original place when the available list is unsorted.
		/// </summary>
		protected Hashtable indexTable = new Hashtable();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
				
		public DualListFrame()
		{			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both lists start sorted, so GetIsMoveButtonsVisible is false by default and the
			// move-up/down panel is hidden.
			AvailableSorting = SortOrder.Ascending;
			SelectedSorting = SortOrder.Ascending;
			LayoutControls();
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

		protected virtual void LayoutControls()
		{
			// Splits the width left over by the centre panel evenly; for example a width of 360
			// minus a 40-pixel centre gives a left panel 160 wide, and the right panel fills the
			// rest.
			pnLeft.Width = (Width - pnCenter.Width) / 2;
			
			// Centres the buttons in the part of the centre panel below the caption; with height
			// 208, caption 16 and button panel 107, Top = (208-16-107)/2+16 = 58.
			if (!GetIsMoveButtonsVisible())
				//Vertically aligned center	
				pnButtons.Top = (pnCenter.Height - 
								lbLeftList.Height -								
								pnButtons.Height) / 2 + lbLeftList.Height;																
			
			else
			{
				//Vertically aligned center	
				pnButtons.Top = (pnCenter.Height - 
								lbLeftList.Height -
								(pnButtons.Height + pnMoveButtons.Height + 10)) / 2  +
								lbLeftList.Height;

				//Move buttons below the add/remove buttons
				pnMoveButtons.Top = pnButtons.Top + pnButtons.Height + 10;				
			}						
		}
		
		/// <summary>
		/// The item argument is unused here, but overrides can use it to give individual items
		/// their own images.
		/// </summary>
		protected virtual int GetImageIndex(ListViewItem item, bool isSelected)
		{
			if (isSelected) 
				return selectedImageIndex;				
			else
				return availableImageIndex;
		}
		
		protected virtual int GetImageIndex(ListViewItem item)
		{
			// The list is chosen by the item's current ListView, so this must be called only after
			// the item has been added to its target list.
			return GetImageIndex(item, (item.ListView == lvSelected));
		}

		public virtual void AddToSelected(int index)
		{
			// Out-of-range indexes are ignored silently.
			if (index < 0 || index >= lvAvailable.Items.Count) return;			
			
			//Get the item and remove it from available
			ListViewItem item = lvAvailable.Items[index];
			lvAvailable.Items.RemoveAt(index);

			//Add the item to selected and set the appropriate image
			lvSelected.Items.Add(item);
			// The image is set after the Add so GetImageIndex sees the item as belonging to
			// lvSelected.
			item.ImageIndex = GetImageIndex(item);													
		}

		protected int GetAvailableIndex(ListViewItem item)
		{			
			// The original order is restored only when the available list is unsorted; a sorted
			// list places the item itself. The method returns the index of the first available
			// item whose original position is greater than the item's own, or -1 to append.
			// Example: the objects were [A,B,C,D], A and D are available and C (position 2)
			// returns; A has 0, D has 3 > 2, so C is inserted at index 1, before D.
			if (this.AvailableSorting == SortOrder.None && indexTable.Count > 0)
			{
				//Get the item's insert index
				int itemInsertIndex = ObjectUtils.ParseInt(ObjectUtils.Nvl(indexTable[item.Tag], "").ToString(), -1);				
				// An object missing from indexTable gives a negative position and is appended
				// instead of inserted.
				if (itemInsertIndex >= 0)
				{
					for (int i = 0; i < lvAvailable.Items.Count; i++)
					{
						int idx = ObjectUtils.ParseInt(ObjectUtils.Nvl(indexTable[lvAvailable.Items[i].Tag], "").ToString(), -1);						
						if (idx > itemInsertIndex)						
						{ 
							return i;
						}
				    }
				}		
     		}

			return -1;										
		}

		public virtual void RemoveFromSelected(int index)
		{
			if (index < 0 || index >= lvSelected.Items.Count)
				return;

			//Get the item and remove it from selected
			ListViewItem item = lvSelected.Items[index];
			lvSelected.Items.RemoveAt(index);

			//Add the item to available and set the appropriate image
			int itemIndex = GetAvailableIndex(item);						
			if (itemIndex < 0)
				lvAvailable.Items.Add(item);
			else
				lvAvailable.Items.Insert(itemIndex, item);
			
			item.ImageIndex = GetImageIndex(item);			
		}
		
		/// <summary>
		/// Add/Remove need a highlighted item in their source list, while Add All/Remove All need
		/// only a non-empty source list.
		/// </summary>
		protected virtual void UpdateButtons()
		{			
			//Update the add/remove buttons
			btnAdd.Enabled = lvAvailable.SelectedIndices.Count > 0;
			btAddAll.Enabled = lvAvailable.Items.Count > 0;
			btRemove.Enabled = lvSelected.SelectedIndices.Count > 0;
			btRemoveAll.Enabled = lvSelected.Items.Count > 0;
			
			UpdateMoveButtons();			
		}

		protected void UpdateMoveButtons()
		{			
		}		
		
		protected internal override void DoOnFocusedControlChanged(Control oldControl, Control newControl)
		{			
			base.DoOnFocusedControlChanged (oldControl, newControl);
			UpdateMoveButtons();
		}

		public static void UpdateLVColWidth(ListView lv)
		{
			if (lv.Columns.Count < 1)
				return;

			ColumnHeader col = lv.Columns[0];
			// The column is never narrower than the list's client area minus 2, and it widens to
			// the longest measured text plus 15 pixels, so long names bring up a horizontal
			// scrollbar instead of being clipped.
			int maxWidth = lv.ClientSize.Width - 2;
			Graphics gr = lv.CreateGraphics();
			try
			{
				if (gr != null)
				{
					foreach (ListViewItem item in lv.Items)
					{
						int itemWidth = (int)gr.MeasureString(item.Text, lv.Font).Width + 15;
						if (maxWidth < itemWidth)						
							maxWidth = itemWidth;											
					}
				}
				col.Width = maxWidth;
			}
			finally
			{
				// The Graphics object from CreateGraphics is disposed in finally so it is released
				// even when measuring throws.
				if (gr != null)
					gr.Dispose();
			}
		}

		protected void UpdateListsColWidth() 
		{			
			UpdateLVColWidth(lvAvailable);
			UpdateLVColWidth(lvSelected);
		}

		protected void SetImages(ImageList images)
		{
			// Both lists share a single image list, so the available and selected image indexes
			// refer to the same set.
			this.images = images;
			lvAvailable.SmallImageList = this.images;
			lvSelected.SmallImageList = this.images;
		}
		
		protected void SetAvailableImageIndex(int index)
		{			
			availableImageIndex = index;

			//Initialize the image index for the available items
			for (int i = 0; i < lvAvailable.Items.Count; i++) 
				lvAvailable.Items[i].ImageIndex = GetImageIndex(lvAvailable.Items[i]);				
		}

		protected void SetSelectedImageIndex(int index)
		{
			selectedImageIndex = index;

			//Initialize the image index for the selected items
			for (int i = 0; i < lvSelected.Items.Count; i++)
				lvSelected.Items[i].ImageIndex = GetImageIndex(lvSelected.Items[i]);												
		}

		protected SortOrder GetAvailableSorting()
		{
			return lvAvailable.Sorting;
		}

		protected SortOrder GetSelectedSorting()
		{
			return lvSelected.Sorting;
		}		
						
		protected void SetAvailableSorting(SortOrder order)
		{
			lvAvailable.Sorting = order;			
		}				

		protected void SetSelectedSorting(SortOrder order)
		{
			lvSelected.Sorting = order;
			// Move buttons appear only when the selected list is unsorted, since manual reordering
			// would otherwise be undone by the sort; the layout is then recomputed for the changed
			// height.
			pnMoveButtons.Visible = GetIsMoveButtonsVisible();
			LayoutControls();
		}

		protected bool GetIsMoveButtonsVisible()
		{
			return lvSelected.Sorting == SortOrder.None;
		}

		/// <summary>
		/// Gives a Product its Name as display text, any other object its ToString(), and null a
		/// null text.
		/// </summary>
		protected virtual string GetObjectText(object obj)
		{
			if (obj == null)
				return null;

			if (obj is Product)
				return ((Product)obj).Name;
			
			return obj.ToString();
		}
		
		protected object[] GetListItems(ListView lv)
		{						
			ArrayList objList = new ArrayList();
			// Returns the Tags in the list's current display order, which for an unsorted selected
			// list is the order the user arranged.
			for (int i = 0; i < lv.Items.Count; i++) 
				objList.Add(lv.Items[i].Tag);
			
			object[] retVal = new object[objList.Count];
			objList.CopyTo(retVal);
			return retVal;
		}

		protected ListViewItem FindListItem(ListView lv, object obj)
		{
			// Compares with Equals on each item's Tag, so every item needs a non-null Tag; it
			// returns the first match or null.
			foreach (ListViewItem item in lv.Items)
				if (item.Tag.Equals(obj))
					return item;

			return null;
		}
							
		protected object[] GetAvailableItems()
		{
			return GetListItems(lvAvailable);
		}

		protected virtual void SetAvailableItems(object[] objArray)
		{			
			// Disable redrawing of the lists until we're 
			// finished adding items.
			lvAvailable.BeginUpdate();
			lvSelected.BeginUpdate();							
			try 
			{																
				//Clear current indexes
				indexTable.Clear();							

				//Populate the index table
				if (objArray != null)
				{
					for(int idx = 0; idx < objArray.Length; idx++)									
						indexTable[objArray[idx]] = idx;									
				}

				//Clear the list items
				lvSelected.Items.Clear();
				lvAvailable.Items.Clear();
								
				//Return if no items have been supplied
				if (objArray == null || objArray.Length == 0) return;

				//First we remove no longer	available items from the selected items
				for (int i = lvSelected.Items.Count - 1; i >= 0; i--)
					if (Array.IndexOf(objArray, lvSelected.Items[i].Tag) < 0)
						lvSelected.Items.Remove(lvSelected.Items[i]);
				
				for (int i = lvAvailable.Items.Count - 1; i >= 0; i--)
					if (Array.IndexOf(objArray, lvAvailable.Items[i].Tag) < 0)
						lvSelected.Items.Remove(lvAvailable.Items[i]);
				
				//Find the items in the lists and add them if they're not already in the lists
				for (int i = 0; i < objArray.Length; i++)
				{					
					// Because the lists are searched before each add, a duplicated object in
					// objArray produces only one list item.
					ListViewItem listItem = FindListItem(lvAvailable, objArray[i]);
					if (listItem == null)
						listItem = FindListItem(lvSelected, objArray[i]);
					
					if (listItem == null)
					{
						listItem = lvAvailable.Items.Add(GetObjectText(objArray[i]));
						// The image is set after the Add so GetImageIndex sees the new item in
						// lvAvailable; the Tag is assigned afterwards, so the text alone decides
						// the sorted position.
						listItem.ImageIndex = GetImageIndex(listItem);
						listItem.Tag = objArray[i];
					}					
				}
							
				UnSelectItems(); 				
				UpdateSelectedItems();										
			}
			finally 
			{
				// Update the widths of the listviews.
				UpdateListsColWidth();				
				// Enable redrawing of the contained list views.
				lvAvailable.EndUpdate();
				lvSelected.EndUpdate();	
				UpdateButtons();				
				DoOnChanged();
			}	
		}

		protected void UpdateSelectedItem(ListView lv)
		{			
			//Check if no items are selected
			if (lv.Items.Count > 0 && lv.SelectedItems.Count == 0)
			{
				lv.Items[0].Selected = true;
				lv.Items[0].Focused = true;
			}
		}
		
		protected void UpdateSelectedItems()
		{
			//Select and focus an item in the available and selected lists
			//if none are selected
			UpdateSelectedItem(lvAvailable);
			UpdateSelectedItem(lvSelected);
		}

		protected void UnSelectItems()
		{			
			//Clear all selected items. Doing this without calling beginupdate
			//would redraw the list each time an item is deselected - we choose to avoid this
			//by using a single call to deselect items
			lvAvailable.SelectedItems.Clear();
			lvSelected.SelectedItems.Clear();			
		}

		protected void UnSelectItems(ListView lv)
		{
			lv.SelectedItems.Clear();
		}

		protected object[] GetSelectedItems()
		{	
			return GetListItems(lvSelected);
		}
		
		protected void SetSelectedItems(object[] objArray)
		{
			// Disable redrawing of the lists until we're 
			// finished adding items.
			lvAvailable.BeginUpdate();
			lvSelected.BeginUpdate();				
			try 
			{
				// Objects not found among the available items are skipped, and objects already in
				// the selected list stay where they are.
				if (objArray != null && objArray.Length > 0)
				{				
					//First make sure that all of the items in the selected list
					//are by default still selected
					for (int i = 0; i < objArray.Length; i++)
					{								
						//Find the item in the available items list
						ListViewItem item = FindListItem(lvAvailable, objArray[i]);							
						if (item != null)	AddToSelected(item.Index);										
					}
					
					//Now make sure we remove no longer selected items from the selected items
					//list
					for (int i = lvSelected.Items.Count - 1; i >= 0; i--)
						if (Array.IndexOf(objArray, lvSelected.Items[i].Tag) < 0)
							RemoveFromSelected(i);						
				}		
				else
				{
					// A null or empty array moves everything back to the available list; the
					// return inside try still runs the finally block.
					while (lvSelected.Items.Count > 0)
						RemoveFromSelected(0);
					return;
				}
				UnSelectItems();
		
				//Select and focus the items in the lists
				UpdateSelectedItems();						
			}
			finally 
			{
				// enable repainting of the list views
				UpdateListsColWidth();				
				lvAvailable.EndUpdate();
				lvSelected.EndUpdate();								
				UpdateButtons();				
				DoOnChanged();
			}																						
		}

		protected object GetFocusedObject()
		{
			// Only a list that has keyboard focus counts, so this returns null while focus is on a
			// button or outside the frame.
			if (lvAvailable.Focused) 
			{		
				if (lvAvailable.FocusedItem == null)
					return null;
				else 
					return lvAvailable.FocusedItem.Tag;
			}
			else if (lvSelected.Focused) 
			{
				if (lvSelected.FocusedItem == null)
					return null;
				else 
					return lvSelected.FocusedItem.Tag;	
			}
			else
				return null;					
		}
		
		protected void DoOnChanged()
		{                          		
			// The focused-object notification goes out before OnChanged, so both are raised for
			// every change.
			DoOnFocusedObjectChanged();
			
			//Fire the changed event
			if (OnChanged != null)
				OnChanged(this, EventArgs.Empty);		
		}
		
		/// <summary>
		/// Raised only by the four move-button handlers; the AvailableItems and SelectedItems
		/// setters raise OnChanged alone.
		/// </summary>
		protected virtual void DoOnSelecteObjectListChanged()
		{												
			//Fire the changed event
			if (OnSelectedObjectListChanged != null)
				OnSelectedObjectListChanged(this, EventArgs.Empty);
		}

		protected void DoOnFocusedObjectChanged()
		{
			//Fire the changed event
			if (OnFocusedObjectChanged != null)
				OnFocusedObjectChanged(this, EventArgs.Empty);
		}

		public override void AddToParent(Control parent)
		{			
			base.AddToParent (parent);
			// Layout is recomputed once the frame is parented, since its size may have changed.
			LayoutControls();
		}		

		protected virtual void SelectedMoveUp()
		{
			// The -1/+1 argument gives the direction in which the highlighted items in lvSelected
			// are moved.
			WinUtils.MoveSelectedItems(lvSelected, -1);
			DoOnFocusedObjectChanged();
		}

		protected virtual void SelectedMoveDown()
		{
			WinUtils.MoveSelectedItems(lvSelected, 1);
			DoOnFocusedObjectChanged();
		}	
									    
	   public virtual void SetFocus()
	   {
		   // The frame is focused first, then the selected list if it has items, otherwise the
		   // available list.
		   Focus();
		   if (lvSelected.Items.Count > 0)
			   lvSelected.Focus();
		   else
			   lvAvailable.Focus();
		   
		   DoOnFocusedObjectChanged();
	   }
	   
	   /// <summary>
	   /// Finds the item to highlight after the current selection is moved out: the item just after
	   /// the last selected index, or, when that index is the list's end, the nearest unselected
	   /// item above it. Example: with five items and indexes 2 and 4 selected, index 4 is last, so
	   /// the backward scan returns item 3; it returns null when nothing is selected or every item
	   /// is selected.
	   /// </summary>
	   protected ListViewItem GetItemAfterSelected(ListView lv)
	   {
		   if (lv.SelectedIndices.Count > 0)
		   {
			   //Check if the last selected item is not the last in the list.
			   if (lv.SelectedIndices[lv.SelectedIndices.Count - 1] < lv.Items.Count - 1)						
				   return lv.Items[lv.SelectedIndices[lv.SelectedIndices.Count - 1] + 1];						
			   else
			   {
				   for (int i = lv.SelectedIndices[lv.SelectedIndices.Count - 1]; i >= 0 ; i--)				
					   if (!lv.Items[i].Selected)
						   return lv.Items[i];			   
			   }
		   }
		   return null;
	   }
	   		
		public ImageList Images 
		{
			get {return images;}
			set {SetImages(value);}
		}
		
		public int AvailableImageIndex 
		{
			get {return availableImageIndex;}
			set {SetAvailableImageIndex(value);}
		}

		public int SelectedImageIndex 
		{
			get {return selectedImageIndex;}
			set {SetSelectedImageIndex(value);}
		}
		
		public string AvailableListCaption 
		{
			get{return lbLeftList.Text;}
			set{lbLeftList.Text = value;}
		}

		public Color AvailableListCaptionBackColor 
		{
			get{return lbLeftList.BackColor;}
			set{lbLeftList.BackColor = value;}
		}
		public Color AvailableListCaptionForeColor 
		{
			get{return lbLeftList.ForeColor;}
			set{lbLeftList.ForeColor = value;}
		}

		public string SelectedListCaption 
		{
			get{return lbRightList.Text;}
			set{lbRightList.Text = value;}
		}

		public Color SelectedListCaptionBackColor 
		{
			get{return lbRightList.BackColor;}
			set{lbRightList.BackColor = value;}
		}
		public Color SelectedListCaptionForeColor 
		{
			get{return lbRightList.ForeColor;}
			set{lbRightList.ForeColor = value;}
		}
				
		public SortOrder AvailableSorting 
		{
			get {return GetAvailableSorting();} 
			set {SetAvailableSorting(value);}
		}
		
		public virtual SortOrder SelectedSorting 
		{
			get {return GetSelectedSorting();} 
			set {SetSelectedSorting(value);}
		}
		
		public object[] AvailableItems 
		{
			get {return GetAvailableItems();} 
			set {SetAvailableItems(value);}
		}

		public object[] SelectedItems 
		{
			get {return GetSelectedItems();} 
			set {SetSelectedItems(value);}
		}
		
		public object FocusedObject 
		{
			get{return GetFocusedObject();}
		}

		public event EventHandler OnChanged;	
		public event EventHandler OnSelectedObjectListChanged;	
		public event EventHandler OnFocusedObjectChanged;	
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DualListFrame));
			this.pnLeft = new System.Windows.Forms.Panel();
			this.lvAvailable = new System.Windows.Forms.ListView();
			this.chLeftColumn = new System.Windows.Forms.ColumnHeader();
			this.lbLeftList = new System.Windows.Forms.Label();
			this.pnCenter = new System.Windows.Forms.Panel();
			this.pnMoveButtons = new System.Windows.Forms.Panel();
			this.btMoveDown = new System.Windows.Forms.Button();
			this.btMoveUp = new System.Windows.Forms.Button();
			this.pnButtons = new System.Windows.Forms.Panel();
			this.btRemoveAll = new Janus.Windows.EditControls.UIButton();
			this.btAddAll = new Janus.Windows.EditControls.UIButton();
			this.btRemove = new Janus.Windows.EditControls.UIButton();
			this.btnAdd = new Janus.Windows.EditControls.UIButton();
			this.pnRight = new System.Windows.Forms.Panel();
			this.lvSelected = new System.Windows.Forms.ListView();
			this.chRightColumn = new System.Windows.Forms.ColumnHeader();
			this.lbRightList = new System.Windows.Forms.Label();
			this.pnlLeftBorder = new System.Windows.Forms.Panel();
			this.pnlRightBorder = new System.Windows.Forms.Panel();
			this.pnLeft.SuspendLayout();
			this.pnCenter.SuspendLayout();
			this.pnMoveButtons.SuspendLayout();
			this.pnButtons.SuspendLayout();
			this.pnRight.SuspendLayout();
			this.pnlLeftBorder.SuspendLayout();
			this.pnlRightBorder.SuspendLayout();
			this.SuspendLayout();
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
			// lvAvailable
			// 
			this.lvAvailable.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lvAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.chLeftColumn});
			this.lvAvailable.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lvAvailable.FullRowSelect = true;
			this.lvAvailable.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvAvailable.HideSelection = false;
			this.lvAvailable.Location = new System.Drawing.Point(1, 1);
			this.lvAvailable.Name = "lvAvailable";
			this.lvAvailable.Size = new System.Drawing.Size(158, 190);
			this.lvAvailable.TabIndex = 1;
			this.lvAvailable.View = System.Windows.Forms.View.Details;
			this.lvAvailable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvAvailable_KeyDown);
			this.lvAvailable.Click += new System.EventHandler(this.lvAvailable_SelectedIndexChanged);
			this.lvAvailable.ItemActivate += new System.EventHandler(this.lvAvailable_SelectedIndexChanged);
			this.lvAvailable.DoubleClick += new System.EventHandler(this.btAdd_Click);
			this.lvAvailable.Leave += new System.EventHandler(this.lvAvailable_Leave);
			this.lvAvailable.Enter += new System.EventHandler(this.lvAvailable_Enter);
			this.lvAvailable.SelectedIndexChanged += new System.EventHandler(this.lvAvailable_SelectedIndexChanged);
			// 
			// chLeftColumn
			// 
			this.chLeftColumn.Text = "Column";
			this.chLeftColumn.Width = 144;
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
			// pnCenter
			// 
			this.pnCenter.Controls.Add(this.pnMoveButtons);
			this.pnCenter.Controls.Add(this.pnButtons);
			this.pnCenter.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnCenter.Location = new System.Drawing.Point(160, 0);
			this.pnCenter.Name = "pnCenter";
			this.pnCenter.Size = new System.Drawing.Size(40, 208);
			this.pnCenter.TabIndex = 9;
			// 
			// pnMoveButtons
			// 
			this.pnMoveButtons.Controls.Add(this.btMoveDown);
			this.pnMoveButtons.Controls.Add(this.btMoveUp);
			this.pnMoveButtons.Location = new System.Drawing.Point(5, 135);
			this.pnMoveButtons.Name = "pnMoveButtons";
			this.pnMoveButtons.Size = new System.Drawing.Size(30, 51);
			this.pnMoveButtons.TabIndex = 1;
			// 
			// btMoveDown
			// 
			this.btMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btMoveDown.Image")));
			this.btMoveDown.Location = new System.Drawing.Point(0, 28);
			this.btMoveDown.Name = "btMoveDown";
			this.btMoveDown.Size = new System.Drawing.Size(30, 23);
			this.btMoveDown.TabIndex = 3;
			this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
			// 
			// btMoveUp
			// 
			this.btMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btMoveUp.Image")));
			this.btMoveUp.Location = new System.Drawing.Point(0, 0);
			this.btMoveUp.Name = "btMoveUp";
			this.btMoveUp.Size = new System.Drawing.Size(30, 23);
			this.btMoveUp.TabIndex = 2;
			this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
			// 
			// pnButtons
			// 
			this.pnButtons.Controls.Add(this.btRemoveAll);
			this.pnButtons.Controls.Add(this.btAddAll);
			this.pnButtons.Controls.Add(this.btRemove);
			this.pnButtons.Controls.Add(this.btnAdd);
			this.pnButtons.Location = new System.Drawing.Point(5, 16);
			this.pnButtons.Name = "pnButtons";
			this.pnButtons.Size = new System.Drawing.Size(30, 107);
			this.pnButtons.TabIndex = 0;
			// 
			// btRemoveAll
			// 
			this.btRemoveAll.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btRemoveAll.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btRemoveAll.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btRemoveAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btRemoveAll.Location = new System.Drawing.Point(0, 84);
			this.btRemoveAll.Name = "btRemoveAll";
			this.btRemoveAll.ShowFocusRectangle = false;
			this.btRemoveAll.Size = new System.Drawing.Size(30, 23);
			this.btRemoveAll.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btRemoveAll.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btRemoveAll.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btRemoveAll.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btRemoveAll.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btRemoveAll.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btRemoveAll.TabIndex = 11;
			this.btRemoveAll.Text = "<<";
			this.btRemoveAll.UseThemes = false;
			this.btRemoveAll.Click += new System.EventHandler(this.btRemoveAll_Click);
			// 
			// btAddAll
			// 
			this.btAddAll.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btAddAll.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btAddAll.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btAddAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btAddAll.Location = new System.Drawing.Point(0, 56);
			this.btAddAll.Name = "btAddAll";
			this.btAddAll.ShowFocusRectangle = false;
			this.btAddAll.Size = new System.Drawing.Size(30, 23);
			this.btAddAll.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btAddAll.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btAddAll.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btAddAll.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btAddAll.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btAddAll.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btAddAll.TabIndex = 9;
			this.btAddAll.Text = ">>";
			this.btAddAll.UseThemes = false;
			this.btAddAll.Click += new System.EventHandler(this.btAddAll_Click);
			// 
			// btRemove
			// 
			this.btRemove.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btRemove.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btRemove.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btRemove.Location = new System.Drawing.Point(0, 28);
			this.btRemove.Name = "btRemove";
			this.btRemove.ShowFocusRectangle = false;
			this.btRemove.Size = new System.Drawing.Size(30, 23);
			this.btRemove.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btRemove.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btRemove.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btRemove.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btRemove.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btRemove.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btRemove.TabIndex = 7;
			this.btRemove.Text = "<";
			this.btRemove.UseThemes = false;
			this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnAdd.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btnAdd.FlatBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.btnAdd.Location = new System.Drawing.Point(0, 0);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.ShowFocusRectangle = false;
			this.btnAdd.Size = new System.Drawing.Size(30, 23);
			this.btnAdd.StateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnAdd.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnAdd.StateStyles.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnAdd.StateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
			this.btnAdd.StateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(244)), ((System.Byte)(244)));
			this.btnAdd.StateStyles.PressedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = ">";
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
			// lvSelected
			// 
			this.lvSelected.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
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
			this.lvSelected.View = System.Windows.Forms.View.Details;
			this.lvSelected.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvAvailable_KeyDown);
			this.lvSelected.Click += new System.EventHandler(this.lvAvailable_SelectedIndexChanged);
			this.lvSelected.ItemActivate += new System.EventHandler(this.lvAvailable_SelectedIndexChanged);
			this.lvSelected.DoubleClick += new System.EventHandler(this.btRemove_Click);
			this.lvSelected.Leave += new System.EventHandler(this.lvAvailable_Leave);
			this.lvSelected.Enter += new System.EventHandler(this.lvAvailable_Enter);
			this.lvSelected.SelectedIndexChanged += new System.EventHandler(this.lvAvailable_SelectedIndexChanged);
			// 
			// chRightColumn
			// 
			this.chRightColumn.Text = "Column";
			this.chRightColumn.Width = 144;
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
			// pnlLeftBorder
			// 
			this.pnlLeftBorder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(114)), ((System.Byte)(152)), ((System.Byte)(189)));
			this.pnlLeftBorder.Controls.Add(this.lvAvailable);
			this.pnlLeftBorder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeftBorder.Location = new System.Drawing.Point(0, 16);
			this.pnlLeftBorder.Name = "pnlLeftBorder";
			this.pnlLeftBorder.Size = new System.Drawing.Size(160, 192);
			this.pnlLeftBorder.TabIndex = 9;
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
			// DualListFrame
			// 
			this.Controls.Add(this.pnRight);
			this.Controls.Add(this.pnCenter);
			this.Controls.Add(this.pnLeft);
			this.Name = "DualListFrame";
			this.Size = new System.Drawing.Size(360, 208);
			this.Resize += new System.EventHandler(this.DualListFrame_Resize);
			this.Load += new System.EventHandler(this.DualListFrame_Load);
			this.SizeChanged += new System.EventHandler(this.DualListFrame_SizeChanged);
			this.pnLeft.ResumeLayout(false);
			this.pnCenter.ResumeLayout(false);
			this.pnMoveButtons.ResumeLayout(false);
			this.pnButtons.ResumeLayout(false);
			this.pnRight.ResumeLayout(false);
			this.pnlLeftBorder.ResumeLayout(false);
			this.pnlRightBorder.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void DualListFrame_Resize(object sender, System.EventArgs e)
		{
			// Resize and SizeChanged both redo the layout and column widths, so the buttons stay
			// centred and the columns fill the lists.
			LayoutControls();
			UpdateListsColWidth();
		}

		protected virtual void btAdd_Click(object sender, EventArgs e)
		{
			//Return if no items were selected
			if (lvAvailable.SelectedIndices.Count == 0) return;
						
			using(new WaitCursor())
			{
				lvAvailable.BeginUpdate();
				lvSelected.BeginUpdate();
				try 
				{
					//Get the item following the last selected item in the available items list
					ListViewItem itemAfterSelected = GetItemAfterSelected(lvAvailable);
										
					//Make sure that no items in that selected items list is selected - this will
					//select any new items that are added.
					UnSelectItems(lvSelected);					
					
					//NOTE: The items has to be removed starting with last index					
					for(int i = lvAvailable.SelectedIndices.Count; i > 0; i--)
						AddToSelected(lvAvailable.SelectedIndices[i - 1]);

					//Remove the selection indicators in the available item list
					UnSelectItems(lvAvailable);
										
					//Select and focus a new item in the available item list since the previous 
					//focused/selected item no longer exists					
					if (itemAfterSelected != null)
					{
						itemAfterSelected.Selected = true;
						itemAfterSelected.Focused = true;
					}
					
					//Update the selected items
					UpdateSelectedItems();

				}
				finally 
				{
					// Update the widths of the listviews.
					UpdateListsColWidth();					
					// Enable redrawing of the contained list views.
					lvAvailable.EndUpdate();
					lvSelected.EndUpdate(); 
					UpdateButtons();					
					DoOnChanged();						
					// Unlike the AvailableItems/SelectedItems setters, the user actions also raise
					// OnSelectedObjectListChanged.
					DoOnSelecteObjectListChanged();
				}			
			}		
		}

		protected virtual void btRemove_Click(object sender, EventArgs e)
		{
			//Return if no items were selected
			if (lvSelected.SelectedIndices.Count == 0) return;
			
			using(new WaitCursor())
			{
				lvAvailable.BeginUpdate();
				lvSelected.BeginUpdate(); 
				try 
				{
					//Get the item following the last selected item in the selected items list
					ListViewItem itemAfterSelected = GetItemAfterSelected(lvSelected);
										
					//Make sure that no items are selected in the available items list - 
					//this will select any new items that are added
					UnSelectItems(lvAvailable);
		
					//NOTE: The items has to be removed starting with last index				
					for(int i = lvSelected.SelectedIndices.Count; i > 0; i--)
						RemoveFromSelected(lvSelected.SelectedIndices[i - 1]);
							
					//Remove the selection indicators in the selected item list
					UnSelectItems(lvSelected);

					//Select and focus a new item in the selected item list since the previous 
					//focused/selected item no longer exists					
					if (itemAfterSelected != null)
					{
						itemAfterSelected.Selected = true;
						itemAfterSelected.Focused = true;
					}

					//Update the selected items
					UpdateSelectedItems();

				}
				finally 
				{
					// Update the widths of the listviews.
					UpdateListsColWidth(); 					
					// Enable redrawing of the contained list views.
					lvAvailable.EndUpdate();
					lvSelected.EndUpdate();
					UpdateButtons(); 					
					DoOnChanged();
					DoOnSelecteObjectListChanged();
				}			
			}		
		}

		protected virtual void btAddAll_Click(object sender, EventArgs e)
		{			
			//Return if no available items exists
			if (lvAvailable.Items.Count == 0) return;

			using(new WaitCursor())
			{
				lvAvailable.BeginUpdate();
				lvSelected.BeginUpdate();
				try 
				{
					// Always moving index 0 empties the list whatever its length, since each move
					// shifts the rest down by one.
					while (lvAvailable.Items.Count > 0)
						AddToSelected(0);
				
					UnSelectItems();
				
					//Select and focus the items in the lists
					UpdateSelectedItems();
				}
				finally 
				{
					// Update the widths of the listviews.
					UpdateListsColWidth();					
					// Enable redrawing of the contained list views.
					lvAvailable.EndUpdate();
					lvSelected.EndUpdate(); 
					UpdateButtons();					
					DoOnChanged();						
					DoOnSelecteObjectListChanged();
				}			
			}		
		}

		protected virtual void btRemoveAll_Click(object sender, EventArgs e)
		{			
			//Return if no selected items exists
			if (lvSelected.Items.Count == 0) return;

			using(new WaitCursor())
			{
				lvAvailable.BeginUpdate();
				lvSelected.BeginUpdate(); 
				try 
				{
					while (lvSelected.Items.Count > 0)
						RemoveFromSelected(0);

					UnSelectItems();

					//Update the selected items
					UpdateSelectedItems();
				}
				finally 
				{
					// Update the widths of the listviews.
					UpdateListsColWidth(); 					
					// Enable redrawing of the contained list views.
					lvAvailable.EndUpdate();
					lvSelected.EndUpdate();
					UpdateButtons(); 					
					DoOnChanged();
					DoOnSelecteObjectListChanged();
				}			
			}		
		}		

		private void lvAvailable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateButtons();
			DoOnChanged();
		}

		private void lvAvailable_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The same handler serves both lists: Space moves the highlighted items out of
			// whichever list raised the event.
			if (e.KeyValue == (int)Keys.Space)
			{										
				//Add an item if key is pressed over available items
				if (sender == lvAvailable)
					btAdd_Click(sender, null);
				else 
					btRemove_Click(sender, null);
			}
		}

		private void lvAvailable_Enter(object sender, System.EventArgs e)
		{
			DoOnFocusedObjectChanged();
		}

		private void lvAvailable_Leave(object sender, System.EventArgs e)
		{
			DoOnFocusedObjectChanged();
		}

		private void DualListFrame_Load(object sender, System.EventArgs e)
		{
			LayoutControls();
		}

		private void DualListFrame_SizeChanged(object sender, System.EventArgs e)
		{
			LayoutControls();
            UpdateListsColWidth();			
		}

		private void btMoveUp_Click(object sender, System.EventArgs e)
		{
			SelectedMoveUp();
		}

		private void btMoveDown_Click(object sender, System.EventArgs e)
		{
			SelectedMoveDown();
		}

		[Browsable(false)]
		public bool BtnAddAllVisible
		{
			get { return btAddAll.Visible; }
			set { btAddAll.Visible = value; }
		}

		[Browsable(false)]
		public bool BtnRemoveAllVisible
		{
			get { return btRemoveAll.Visible; }
			set { btRemoveAll.Visible = value; }
		}

		[Browsable(false)]
		public bool BtnAddVisible
		{
			get { return btnAdd.Visible; }
			set { btnAdd.Visible = value; }
		}

		[Browsable(false)]
		public bool BtnRemoveVisible
		{
			get { return btRemove.Visible; }
			set { btRemove.Visible = value; }
		}
		
		public ListView AvailableListView 
		{
			get { return lvAvailable; }
		}

		public ListView SelectedListView
		{
			get { return lvSelected ; }
		}

		public Font CaptionFont 
		{
			get { return lbRightList.Font; }
			// Setting the font updates both captions; reading it returns the right caption's font.
			set { lbLeftList.Font = lbRightList.Font = value; }
		}

		public int CaptionHeight 
		{
			get{return lbRightList.Height;}
			set
			{
				// Only the heights of the caption labels change; both are docked to the top, so
				// the lists below them shrink or grow to match.
				lbLeftList.Size = new Size(lbLeftList.Width, value);
				lbRightList.Size = new Size(lbRightList.Width, value);
			}
		}

		public ContentAlignment CaptionTextAlign 
		{
			get { return lbRightList.TextAlign; }
			set { lbLeftList.TextAlign = lbRightList.TextAlign = value; }
		}
	}
}
