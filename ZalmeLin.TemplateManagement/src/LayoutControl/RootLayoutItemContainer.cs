/*
 * The top of a layout tree. It cannot itself be given a parent. Child collections report inserts
 * and removals to it, and it raises ItemInserted or ItemRemoved and then lays the tree out again.
 * It also holds the current selection, edit mode, place provider and child delimiters, and its
 * bounds set those delimiters. MoveItem moves an item between containers, putting it back where it
 * was if the insert throws, with begin and end events around the move.
 */
using System;
using System.Drawing;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	using ZalmeLin.TemplateManagement.Layout;
	/// <summary>
	/// Summary description for RootLayoutItemContainer.
	/// </summary>
	public class RootLayoutItemContainer: LayoutItemContainer
	{
		public static bool FitToSize = true;

		public event SelectLayoutItemEventHandler SelectionChanged;

		public event LayoutItemOperationEventHandler ItemInserted;
		public event LayoutItemOperationEventHandler ItemRemoved;

		public event EventHandler BeginMoveItem;
		public event EventHandler EndMoveItem;

		/// <summary>
		/// Read by every container's ChildDelitemers once attached; SetBounds recomputes it.
		/// </summary>
		internal Dimension DefaultChildDelimeters = new Dimension(1, 1);
		private LayoutEditMode editMode = LayoutEditMode.Layout;
		private Dimension desingSpacing;
		private LayoutItem selectedItem;
		private LayoutItemPlaceProvider placeProvider = new LayoutItemPlaceProvider();
		public RootLayoutItemContainer() : base()
		{
			this.desingSpacing = new Dimension(4, 4);
		}

		public LayoutItemPlaceProvider PlaceProvider
		{get{
				 return this.placeProvider;
			 }}

		/// <summary>
		/// Only a null parent is accepted.
		/// </summary>
		internal override void SetParent(LayoutItemContainer newParent)
		{
			if(newParent!=null)
				throw new ArgumentException("Root container cannot be inserted in other container.");
			base.SetParent (null);
		}

		/// <summary>
		/// Takes a point in root coordinates and turns it into local coordinates for the child
		/// search. It returns the root itself when the point is inside but misses every child, and
		/// null when the point is outside.
		/// </summary>
		public LayoutItem GetItemFromPoint(Point point)
		{
			Rectangle localBounds = this.BoundsInRootCoordinates;
			if(localBounds.Contains(point))
			{
				LayoutItem item = GetChildrenFromPoint(new Point(point.X- localBounds.X, point.Y-localBounds.Y));
				if(item!=null)
					return item;
				return this;
			}
			return null;
		}

		#region ItemProvider Members

		protected internal void NotifyItemInserted(LayoutItemContainer container, LayoutItem item, int index)
		{
			// Handlers run before the relayout, so they see the old geometry.
			this.OnItemInserted(new LayoutItemOperationEventArgs(container, item, index));
			ReLayout();
		}

		/// <summary>
		/// Sets the rect bounds of this item relative to its parent. 
		/// </summary>
		/// <param name="bounds">The rectangle that gives the location and size of this item. The bounds are relative to its parent. </param>
		public void SetBounds(System.Drawing.Rectangle bounds)
		{
			this.Location.X = bounds.X;
			this.Location.Y = bounds.Y;
			int smallerSide = Math.Min(bounds.Width, bounds.Height);
			// The spacing grows by one for every 75 units of the smaller side: bounds of 300 by
			// 200 give 200/75+1 = 3.
			int childDelimiter = smallerSide/75+1;
			this.DefaultChildDelimeters = new Dimension(childDelimiter, childDelimiter);
			Dimension newSize = new Dimension(bounds.Size);
			this.PreferSize(DimensionDirection.X, newSize.X);
			this.PreferSize(DimensionDirection.Y, newSize.Y);
		}

		protected internal void NotifyItemRemoved(LayoutItemContainer container, LayoutItem item, int index)
		{
			this.OnItemRemoved(new LayoutItemOperationEventArgs(container, item, index));
			ReLayout();
		}

		protected virtual void OnItemInserted(LayoutItemOperationEventArgs e)
		{
			if(this.ItemInserted!=null)
				this.ItemInserted(this, e);
		}

		protected virtual void OnItemRemoved(LayoutItemOperationEventArgs e)
		{
			if(this.ItemRemoved!=null)
				this.ItemRemoved(this, e);
		}
		#endregion

		/// <summary>
		/// The index counts positions before the item is taken out. Inside the same container,
		/// dropping right before or after the item itself does nothing. A later index is reduced by
		/// one because the removal shifts it. Example: children A, B, C; moving A to 3 gives index
		/// 2, and after the removal A ends up last.
		/// </summary>
		public void MoveItem(LayoutItemContainer targetContainer, int index, LayoutItem item)
		{
			if(item.Parent == targetContainer)
			{
				int itemIndex = targetContainer.Children.IndexOf(item);
				if(itemIndex == index || itemIndex == index-1)
					return;
				if(itemIndex<index)
					--index;
			}
			LayoutItemContainer itemParent = item.Parent;
			int oldIndex = item.Index;
			try
			{
				if((itemParent!=null)&&this.BeginMoveItem!=null)
					this.BeginMoveItem(this, EventArgs.Empty);
				// Insert takes the item out of its old parent first, so one call moves it.
				targetContainer.Children.Insert(index, item);
			}
			catch(Exception)
			{
				// If the insert fails, a parentless item gets Remove() called on it and a moved
				// item goes back to its old parent at its old index; the exception is then thrown
				// again.
				if(itemParent == null)
					item.Remove();
				else
					itemParent.Children.Insert(oldIndex, item);
				throw;
			}
			finally
			{
				// BeginMoveItem and EndMoveItem both fire only when the item had a parent, so they
				// always come in pairs.
				if((itemParent!=null)&&this.EndMoveItem!=null)
					EndMoveItem(this, EventArgs.Empty);
			}
		}

		public Dimension DesingSpacing
		{
			get{
				return this.desingSpacing;
			}
			set{
				this.desingSpacing = value;
				ReLayout();
			}
		}

		public LayoutItem SelectedItem
		{
			get{
				return this.selectedItem;
			}
			// The field is set before the Selected flags change. If setting a flag leads back to
			// this setter with the same item, the equality check returns at once. SelectionChanged
			// fires once per real change.
			set{
				if(this.selectedItem == value)
					return;
				LayoutItem old = this.selectedItem;
				this.selectedItem = value;
				if((old!=null)&&(old.Selected))
					old.Selected = false;
				if(this.selectedItem!=null&&!this.selectedItem.Selected)
					this.selectedItem.Selected=true;
				NotifySelectionChanged(old, this.selectedItem);
			}
		}

		protected virtual void OnSelectionChanged(SelectLayoutItemEventArgs e)
		{
			if(this.SelectionChanged!=null)
				this.SelectionChanged(this, e);
		}

		protected void NotifySelectionChanged(LayoutItem previousItem, LayoutItem currentItem)
		{
			this.OnSelectionChanged(new SelectLayoutItemEventArgs(previousItem, currentItem));
		}

		public LayoutEditMode EditMode
		{get{return this.editMode;} set{this.editMode = value;}
		}

		public LayoutItem FindLayoutItemByDescription(ILayoutItemDescription description)
		{
			LayoutItemByDescriptionFinder finder = new LayoutItemByDescriptionFinder(description);
			this.Traverse(finder);
			return finder.Result;
		}
	}
}
