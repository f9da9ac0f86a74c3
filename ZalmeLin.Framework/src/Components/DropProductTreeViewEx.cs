using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Detail of class DropProductTreeViewEx.
	/// </summary>
	public class DropProductTreeViewEx : ZalmeLin.Framework.Components.TreeViewEx
	{
		#region Membership variables
		private TreeNode prevNode = null;
		private DataRow[] droppedProducts = null;
		#endregion
		#region Constructor
		/// <summary>
		/// Default constructor
		/// </summary>
		public DropProductTreeViewEx()
		{

		}
		#endregion
		#region events

		#region SelectedDropNodeChanged
		/// <summary>
		/// Occurs when the selected of drag drop node changed.
		/// </summary>
		public event EventHandler SelectedDropNodeChanged;
		#endregion
		#region DroppedProductsChanged
		/// <summary>
		/// Occurs when the product collection is changed.
		/// </summary>
		public event EventHandler DroppedProductsChanged;
		#endregion
		#endregion 
		#region methods
		/// <summary>
		/// Occurs when the entry of source node is occurred.
		/// </summary>
		/// <param name="drgevent">DragEventArgs.</param>
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			base.OnDragEnter(drgevent);
		
			// Retrieving the node at the mouse's position
			Point pt = this.PointToClient(new Point(drgevent.X, drgevent.Y));
			TreeNode nodeAtMouse = this.GetNodeAt(pt);

			// If there is no node at the position, or the node is already selected, then we
			// won't be allowing any dragging over / dropping
			if (nodeAtMouse == null || nodeAtMouse == this.SelectedNode )
			{
				// Providing totally transparent feedback
				drgevent.Effect = DragDropEffects.None;
				return;
			}

			// Allowing only product rows to be moved
			if( drgevent.Data.GetDataPresent(typeof(DataRow[])) )
			{
				drgevent.Effect = DragDropEffects.Move;
			}
		}
		/// <summary>
		/// Occurs when the node is dropped.
		/// </summary>
		/// <param name="drgevent">DragEventArgs.</param>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);

			// Perform move only if they drop product rows
			if(drgevent.Data.GetDataPresent(typeof(DataRow[])))
			{
				DataRow[] itemMoving = (DataRow[])drgevent.Data.GetData(typeof(DataRow[]));

				// We only perform a move, if the target node is valid and if we are actually moving
				// a node.
				if (prevNode != null && itemMoving != null )
				{
					// Resotre the prev node
					this.PaintNode(prevNode, false);

					droppedProducts = itemMoving;

					if (SelectedDropNodeChanged != null)
					{
						SelectedDropNodeChanged(this, EventArgs.Empty);
					}

					if(DroppedProductsChanged != null)
					{
						DroppedProductsChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		/// <summary>
		/// Occurs when the node is dragged out of the current node.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);

			if (prevNode != null)
			{
				this.PaintNode(prevNode, false);
				prevNode = null;
			}
				
		}
		/// <summary>
		/// This event is raised if the user hovers the mouse cursor over the item.
		/// </summary>
		/// <param name="drgevent">DragEventArgs</param>
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			base.OnDragOver (drgevent);

			// Retrieving the node at the mouse's position
			Point pt = this.PointToClient(new Point(drgevent.X, drgevent.Y));
			TreeNode nodeAtMouse = this.GetNodeAt(pt);

			// If there is no node at the position, then we
			// won't be allowing any dragging over / dropping
			if ( nodeAtMouse == null)
			{
				// Providing totally transparent feedback
				drgevent.Effect = DragDropEffects.None;
				return;
			}

			if ( nodeAtMouse == this.SelectedNode)
			{
				if (prevNode != null)
				{
					this.PaintNode(prevNode, false);
					prevNode = null;
				}
				drgevent.Effect = DragDropEffects.None;
				return;
			}
			
			// For all other nodes, we check just to make sure that we are operating on a valid node
			if (nodeAtMouse != null && drgevent.Data.GetDataPresent(typeof(DataRow[]))  && nodeAtMouse != this.SelectedNode)
			{
				if (prevNode != null && prevNode == nodeAtMouse)
				{
					drgevent.Effect = DragDropEffects.Move;
					return;
				}

				if (prevNode != null) 
				{
					this.PaintNode(prevNode, false);
				}

				this.prevNode = nodeAtMouse;

				nodeAtMouse.Expand();

				// Highlighting the background of the node
				this.PaintNode(nodeAtMouse, true);
				drgevent.Effect = DragDropEffects.Move;
			}
		}
		private void PaintNode(TreeNode node, bool selected)
		{
			// Specifying the background color for the selected / deselected node
			if (selected)
			{
				Graphics graph = this.CreateGraphics();
				graph.FillRectangle(SystemBrushes.Highlight, node.Bounds);
				Rectangle bounds = node.Bounds;
				bounds.Inflate(3, 0);
				graph.DrawString(node.Text, this.Font, SystemBrushes.HighlightText, bounds);
				graph.Dispose();
			}
			else
			{
				this.Invalidate(node.Bounds);
			}
		}
		
		#endregion
		#region properties
		/// <summary>
		/// Gets or sets the selected node for dragging and dropping.
		/// </summary>
		public TreeNode SelectedDropNode
		{
			get { return this.prevNode;}
			set { this.prevNode = value;}
		}
		/// <summary>
		/// Gets or sets the set of product handling.
		/// </summary>
		public DataRow[] DroppedProducts
		{
			get { return this.droppedProducts;} set { this.droppedProducts = value;}
		}
		#endregion		
	}
}
