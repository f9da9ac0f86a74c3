/*
 * Holds one RootLayoutItemContainer and keeps it in step with the control, pushing the control's
 * edit mode and computed bounds into it whenever the root, zoom, stretch mode or size changes.
 * Painting walks the tree recursively using each item's root coordinates. A left press selects and
 * records the item under the pointer, and moving past the system drag size starts a drag of that
 * item. During a drag, each pointer position is turned into a DragDropInformation; a valid drop
 * ends in root.MoveItem. The root's notifications come back through its events, which the control
 * relays as its own, converting item operations into descriptions and an index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ZalmeLin.Framework.Components;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// Shows the sections of a page layout (a RootLayoutItemContainer) as nested boxes.
	/// A click selects a section; in the editing modes sections are dragged into containers,
	/// which moves them in the layout tree; each insert or removal in the tree (also one made outside,
	/// such as a section dropped on a trash) is reported through InsertItem / RemoveItem (between
	/// BeginMoveItem and EndMoveItem when a placed section moves) for the bound model to carry out.
	/// </summary>
	public class LayoutControl : UserControl
	{
		/// <summary>
		/// Pixels kept free on every edge of the client area; UpdateRootBounds shrinks the area by
		/// this amount on all four sides before it sizes the root.
		/// </summary>
		private const int RootMargin = 4;

		public event EventHandler SelectedItemChanged;
		public event ExItemEventHandler InsertItem;
		public event ExItemEventHandler RemoveItem;
		public event EventHandler BeginMoveItem;
		public event EventHandler EndMoveItem;

		private RootLayoutItemContainer root = null;
		private LayoutEditMode editMode = LayoutEditMode.Layout;
		private LayoutStretchMode stretchMode = LayoutStretchMode.Stretch;
		private float zoomFactor = 1F;
		/// <summary>
		/// Drop target currently shown as an orange marker; Rectangle.Empty means no marker, and
		/// OnDragLeave and OnDragDrop reset it to that value.
		/// </summary>
		private Rectangle dropBounds = Rectangle.Empty;
		private Point mouseDownPoint = Point.Empty;
		/// <summary>
		/// Set by a left press and cleared on every new press, on mouse up and once a drag starts,
		/// so one press can start at most one drag.
		/// </summary>
		private LayoutItem mouseDownItem = null;

		public LayoutControl()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			this.BackColor = Color.White;
		}

		#region Properties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RootLayoutItemContainer Root
		{
			get { return this.root; }
			set
			{
				// Same root: nothing is rewired and no selection event is raised.
				if (this.root == value)
				{
					return;
				}
				// Unhooks from the old root so its later events neither repaint this control nor
				// reach this control's subscribers.
				if (this.root != null)
				{
					this.root.SelectionChanged -= new SelectLayoutItemEventHandler(this.root_SelectionChanged);
					this.root.ItemInserted -= new LayoutItemOperationEventHandler(this.root_ItemInserted);
					this.root.ItemRemoved -= new LayoutItemOperationEventHandler(this.root_ItemRemoved);
					this.root.BeginMoveItem -= new EventHandler(this.root_BeginMoveItem);
					this.root.EndMoveItem -= new EventHandler(this.root_EndMoveItem);
				}
				this.root = value;
				if (this.root != null)
				{
					// The control's stored mode replaces whatever mode the new root carried.
					this.root.EditMode = this.editMode;
					this.root.SelectionChanged += new SelectLayoutItemEventHandler(this.root_SelectionChanged);
					this.root.ItemInserted += new LayoutItemOperationEventHandler(this.root_ItemInserted);
					this.root.ItemRemoved += new LayoutItemOperationEventHandler(this.root_ItemRemoved);
					this.root.BeginMoveItem += new EventHandler(this.root_BeginMoveItem);
					this.root.EndMoveItem += new EventHandler(this.root_EndMoveItem);
				}
				// Sizes the new root to the control, then reports a selection change, because
				// SelectedItem now reads from the new root (or gives null when Root is null).
				this.UpdateRootBounds();
				this.OnSelectedItemChanged(EventArgs.Empty);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LayoutItem SelectedItem
		{
			// The selection lives in the root, not in the control; without a root the getter gives
			// null and the setter does nothing.
			get { return this.root == null ? null : this.root.SelectedItem; }
			set
			{
				if (this.root != null)
				{
					this.root.SelectedItem = value;
				}
			}
		}

		public LayoutEditMode EditMode
		{
			get { return this.editMode; }
			set
			{
				// Stored even when there is no root, so the Root setter can apply it later.
				this.editMode = value;
				if (this.root != null)
				{
					this.root.EditMode = value;
				}
				this.Invalidate();
			}
		}

		public LayoutStretchMode StretchMode
		{
			get { return this.stretchMode; }
			set
			{
				this.stretchMode = value;
				this.UpdateRootBounds();
			}
		}

		public float ZoomFactor
		{
			get { return this.zoomFactor; }
			set
			{
				// A zero or negative factor falls back to 1.
				this.zoomFactor = value > 0 ? value : 1F;
				this.UpdateRootBounds();
			}
		}

		/// <summary>
		/// Only these three modes allow dragging and dropping; in any other mode a click still
		/// selects.
		/// </summary>
		private bool CanEditLayout
		{
			get
			{
				return this.editMode == LayoutEditMode.Design || this.editMode == LayoutEditMode.Structure
					|| this.editMode == LayoutEditMode.MoveItems;
			}
		}
		#endregion

		#region Layout
		/// <summary>
		/// Example: client 400x300, margin 4 gives an area of 392x292 at (4,4); with zoom 1 and
		/// Proportional, width = min(392, 292*3/4 = 219) = 219 and height = 219*4/3 = 292, so X = 4
		/// + (392-219)/2 = 90. ByHeight caps width at height; Stretch keeps the whole zoomed area.
		/// </summary>
		private void UpdateRootBounds()
		{
			if (this.root != null)
			{
				Rectangle area = this.ClientRectangle;
				area.Inflate(-RootMargin, -RootMargin);
				int width = (int)(area.Width * this.zoomFactor);
				int height = (int)(area.Height * this.zoomFactor);
				switch (this.stretchMode)
				{
					case LayoutStretchMode.Proportional:
						// keeps the page upright: height = 4/3 width, as large as fits
						width = Math.Min(width, height * 3 / 4);
						height = width * 4 / 3;
						break;
					case LayoutStretchMode.ByHeight:
						width = Math.Min(width, height);
						break;
				}
				// If the control is too small to give a positive width and height, the root keeps
				// its previous bounds, but the repaint below still runs.
				if (width > 0 && height > 0)
				{
					// Centered horizontally and top-aligned; a zoomed width larger than the area
					// starts at the left margin and runs past the right edge.
					this.root.SetBounds(new Rectangle(area.X + (area.Width - Math.Min(width, area.Width)) / 2, area.Y, width, height));
				}
			}
			this.Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.UpdateRootBounds();
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (this.root == null)
			{
				return;
			}
			this.PaintItem(e.Graphics, this.root);
			// Drawn after the tree so the translucent marker, grown by one pixel, stays on top of
			// the sections.
			if (!this.dropBounds.IsEmpty)
			{
				using (Brush brush = new SolidBrush(Color.FromArgb(160, Color.Orange)))
				{
					Rectangle marker = this.dropBounds;
					marker.Inflate(1, 1);
					e.Graphics.FillRectangle(brush, marker);
				}
			}
		}

		/// <summary>
		/// Zero-sized items are skipped together with their whole subtree. A container draws only a
		/// dotted outline and then its children, so nothing covers them. A leaf is filled (yellow
		/// when selected), outlined and labeled with its description text, which is trimmed with an
		/// ellipsis.
		/// </summary>
		private void PaintItem(Graphics g, LayoutItem item)
		{
			Rectangle bounds = item.BoundsInRootCoordinates;
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			if (item is LayoutItemContainer)
			{
				using (Pen pen = new Pen(Color.FromArgb(148, 177, 207)))
				{
					pen.DashStyle = DashStyle.Dot;
					// One is subtracted because DrawRectangle covers one pixel more than the given
					// width and height; without it the right and bottom edges would fall outside
					// bounds.
					g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
				}
				foreach (LayoutItem child in ((LayoutItemContainer)item).Children)
				{
					this.PaintItem(g, child);
				}
				return;
			}
			Color back = item.Selected ? Color.FromArgb(255, 226, 148) : Color.FromArgb(200, 213, 228);
			using (Brush brush = new SolidBrush(back))
			{
				g.FillRectangle(brush, bounds);
			}
			using (Pen pen = new Pen(Color.FromArgb(46, 71, 95)))
			{
				g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			}
			string text = item.Description == null ? string.Empty : item.Description.Text;
			if (text != null && text.Length > 0)
			{
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					format.Trimming = StringTrimming.EllipsisCharacter;
					g.DrawString(text, this.Font, Brushes.Black, bounds, format);
				}
			}
		}
		#endregion

		#region Mouse, drag and drop
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Cleared first so that a right click, or a press with no root, cannot leave a stale
			// item from an earlier press.
			this.mouseDownItem = null;
			if (this.root == null || e.Button != MouseButtons.Left)
			{
				return;
			}
			LayoutItem item = this.root.GetItemFromPoint(new Point(e.X, e.Y));
			// An item that cannot be selected, or null when the press lands on empty space, is
			// still recorded below; a non-null item may still be dragged.
			if (item != null && item.CanSelect)
			{
				this.root.SelectedItem = item;
			}
			this.mouseDownItem = item;
			this.mouseDownPoint = new Point(e.X, e.Y);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (this.mouseDownItem == null || e.Button != MouseButtons.Left || !this.CanEditLayout)
			{
				return;
			}
			// No drag begins until the pointer leaves the system drag rectangle around the press
			// point, so a plain click only selects.
			Size dragSize = SystemInformation.DragSize;
			if (Math.Abs(e.X - this.mouseDownPoint.X) < dragSize.Width && Math.Abs(e.Y - this.mouseDownPoint.Y) < dragSize.Height)
			{
				return;
			}
			LayoutItem item = this.mouseDownItem;
			// Cleared before DoDragDrop, which blocks until the drop ends, so that later moves
			// during the same press do not start a second drag.
			this.mouseDownItem = null;
			// The root itself is never dragged; whether any other item can be dragged is up to the
			// item.
			if (item != this.root && item.CanDrag)
			{
				this.DoDragDrop(item, DragDropEffects.Move);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.mouseDownItem = null;
		}

		/// <summary>
		/// Returns null when there is no root, when editing is off, or when DragDropInformation
		/// finds the drop invalid; e.X and e.Y are screen coordinates, so they are converted to
		/// client coordinates first.
		/// </summary>
		private DragDropInformation GetDragDropInformation(DragEventArgs e)
		{
			if (this.root == null || !this.CanEditLayout)
			{
				return null;
			}
			DragDropInformation information = new DragDropInformation(this.PointToClient(new Point(e.X, e.Y)), this.root, e);
			return information.Valid ? information : null;
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			DragDropInformation information = this.GetDragDropInformation(e);
			// Accepts whatever effect the source allows, so a Move from this control and a Copy
			// from another control are both taken.
			e.Effect = information == null ? DragDropEffects.None : e.AllowedEffect;
			Rectangle newBounds = information == null ? Rectangle.Empty : information.DroppedBounds;
			// Repaints only when the target changes, because DragOver fires repeatedly while the
			// pointer hovers.
			if (newBounds != this.dropBounds)
			{
				this.dropBounds = newBounds;
				this.Invalidate();
			}
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
			this.dropBounds = Rectangle.Empty;
			this.Invalidate();
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			// The marker is cleared before the drop is checked, so it disappears even when the
			// drop is rejected.
			this.dropBounds = Rectangle.Empty;
			this.Invalidate();
			DragDropInformation information = this.GetDragDropInformation(e);
			if (information == null)
			{
				return;
			}
			// The root changes the tree; the control learns of the result only through the root's
			// events below, which it relays.
			this.root.MoveItem(information.DroppedContainer, information.DroppedChildIndex, information.DraggedItem);
		}
		#endregion

		#region Events
		private void root_SelectionChanged(object sender, SelectLayoutItemEventArgs e)
		{
			this.Invalidate();
			this.OnSelectedItemChanged(EventArgs.Empty);
		}

		private void root_ItemInserted(object sender, LayoutItemOperationEventArgs e)
		{
			this.Invalidate();
			// The item operation is passed on as the container's and item's descriptions plus the
			// index; the last two arguments are always null here.
			this.OnInsertItem(new ExItemEventArgs(e.Container.Description, e.Item.Description, e.Index, null, null));
		}

		private void root_ItemRemoved(object sender, LayoutItemOperationEventArgs e)
		{
			this.Invalidate();
			this.OnRemoveItem(new ExItemEventArgs(e.Container.Description, e.Item.Description, e.Index, null, null));
		}

		private void root_BeginMoveItem(object sender, EventArgs e)
		{
			this.OnBeginMoveItem(e);
		}

		private void root_EndMoveItem(object sender, EventArgs e)
		{
			this.OnEndMoveItem(e);
		}

		protected virtual void OnSelectedItemChanged(EventArgs e)
		{
			if (this.SelectedItemChanged != null)
			{
				this.SelectedItemChanged(this, e);
			}
		}

		protected virtual void OnInsertItem(ExItemEventArgs e)
		{
			if (this.InsertItem != null)
			{
				this.InsertItem(this, e);
			}
		}

		protected virtual void OnRemoveItem(ExItemEventArgs e)
		{
			if (this.RemoveItem != null)
			{
				this.RemoveItem(this, e);
			}
		}

		protected virtual void OnBeginMoveItem(EventArgs e)
		{
			if (this.BeginMoveItem != null)
			{
				this.BeginMoveItem(this, e);
			}
		}

		protected virtual void OnEndMoveItem(EventArgs e)
		{
			if (this.EndMoveItem != null)
			{
				this.EndMoveItem(this, e);
			}
		}
		#endregion
	}
}
