/*
 * A node of the layout tree. It holds a description, a parent link set by its container, a
 * location and size relative to that parent, and a selected flag kept in step with the root. The
 * root is found by walking up through the parents, and root coordinates come from adding each
 * parent's offset along the way. Span limits, weight, child count and the edit permissions are
 * virtual so that containers can change them, and Traverse passes the item to a handler.
 */
using System;
using System.Drawing;

using ZalmeLin.TemplateManagement.Layout;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// One section in a page layout: a leaf that LayoutItemContainer places and sizes.
	/// Location and Size are relative to the parent container.
	/// </summary>
	public class LayoutItem
	{
		public static readonly int DefaultMaximumSpan = 10000;
		public static readonly int DefaultMinimunSpan = 8;

		/// <summary>
		/// Starts as NullItemDescription.Instance rather than null, so ContentConstrains and
		/// CanSelect work on a newly created item.
		/// </summary>
		private ILayoutItemDescription description = NullItemDescription.Instance;
		private LayoutItemContainer parent = null;
		private Dimension location = new Dimension();
		private Dimension size = new Dimension();
		private bool selected = false;

		public LayoutItem()
		{
		}

		#region Description
		public virtual ILayoutItemDescription Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		public ContentConstrains ContentConstrains
		{
			get { return this.Description.ContentConstrains; }
		}

		public virtual int MaximumChildrenCount
		{
			get { return 0; }
		}
		#endregion

		#region Tree
		public LayoutItemContainer Parent
		{
			get { return this.parent; }
		}

		internal virtual void SetParent(LayoutItemContainer newParent)
		{
			// Deselects while parent still leads to the root, so the root's SelectedItem is also
			// cleared when this item was the selection.
			if (newParent == null && this.selected)
			{
				this.Selected = false;
			}
			this.parent = newParent;
		}

		public int Index
		{
			// Gives -1 when detached; otherwise it searches the parent's Children list.
			get { return this.parent == null ? -1 : this.parent.Children.IndexOf(this); }
		}

		public void Remove()
		{
			if (this.parent != null)
			{
				this.parent.Children.Remove(this);
			}
		}

		public RootLayoutItemContainer RootContainer
		{
			get
			{
				LayoutItem top = this;
				while (top.Parent != null)
				{
					top = top.Parent;
				}
				// Gives null when the topmost ancestor is not a RootLayoutItemContainer, as in a
				// detached subtree.
				return top as RootLayoutItemContainer;
			}
		}

		public LayoutEditMode RootEditMode
		{
			get
			{
				RootLayoutItemContainer root = this.RootContainer;
				return root == null ? LayoutEditMode.HaveNotRoot : root.EditMode;
			}
		}

		public virtual bool Traverse(ILayoutItemHandler handler)
		{
			return handler.Handle(this);
		}
		#endregion

		#region Geometry
		public Dimension Location
		{
			get { return this.location; }
			set { this.location = value; }
		}

		public Dimension Size
		{
			get { return this.size; }
		}

		public Rectangle Bounds
		{
			get { return new Rectangle(this.Location.ToPoint, this.Size.ToSize); }
		}

		/// <summary>
		/// Example: an item at (5,10) inside a container at (20,30), inside a root at (4,4), gives
		/// (5+20+4, 10+30+4) = (29,44).
		/// </summary>
		public Rectangle BoundsInRootCoordinates
		{
			get
			{
				Rectangle result = this.Bounds;
				if (this.parent != null)
				{
					Rectangle parentBounds = this.parent.BoundsInRootCoordinates;
					result.Offset(parentBounds.Location);
				}
				return result;
			}
		}

		public virtual int GetMinimumSpan(DimensionDirection dimensionDirection)
		{
			return DefaultMinimunSpan;
		}

		public virtual int GetMaximumSpan(DimensionDirection dimensionDirection)
		{
			return DefaultMaximumSpan;
		}

		/// <summary>
		/// Sets the span within the item's minimum and maximum; 0 leaves it undefined.
		/// </summary>
		public void PreferSize(DimensionDirection dimensionDirection, int span)
		{
			if (span != 0)
			{
				// With the default limits, 3 becomes 8, 20000 becomes 10000 and 0 stays 0.
				span = Math.Max(this.GetMinimumSpan(dimensionDirection), Math.Min(span, this.GetMaximumSpan(dimensionDirection)));
			}
			this.Size[dimensionDirection] = span;
		}

		public virtual Dimension Weight
		{
			get { return new Dimension(1, 1); }
		}
		#endregion

		#region Editing
		public virtual bool CanDrag
		{
			get { return this.RootEditMode != LayoutEditMode.Navigate; }
		}

		public virtual bool CanSelect
		{
			get { return this.Description.IsEditable; }
		}

		public bool Selected
		{
			get { return this.selected; }
			set
			{
				if (this.selected == value)
				{
					return;
				}
				this.selected = value;
				// When attached, the root follows: selecting makes this item the root's selection,
				// and deselecting clears the root's selection only if it was this item.
				RootLayoutItemContainer root = this.RootContainer;
				if (root == null)
				{
					return;
				}
				if (value)
				{
					root.SelectedItem = this;
				}
				else if (root.SelectedItem == this)
				{
					root.SelectedItem = null;
				}
			}
		}
		#endregion
	}
}
