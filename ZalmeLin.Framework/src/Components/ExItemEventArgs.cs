/*
 * Event data for tree item events: an item, its parent item, an inserted index and the node
 * collections of its new and old parent, all set once by the constructor and exposed only through
 * getters.
 */
using System;
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Detail of class ExItemEventArgs.
	/// </summary>
	public class ExItemEventArgs : System.EventArgs 
	{
		#region constructors
		/// <summary>
		/// Item-only form: the parent item and both collections are null and the index is -1, so
		/// handlers must allow for these defaults.
		/// </summary>
		public ExItemEventArgs(object item): this(null, item, -1, null, null) {
		}

		public ExItemEventArgs(object parentItem, object item, int insetedIndex, 
			TreeNodeCollection newParentNode, TreeNodeCollection oldParentNode) 
		{
			this.parentItem = parentItem;
			this.item = item;
			this.insetedIndex = insetedIndex;
			this.newParentNode = newParentNode;
			this.oldParentNode = oldParentNode;
		}
		#endregion 
		#region members
		private TreeNodeCollection newParentNode;
		private TreeNodeCollection oldParentNode;
		private object parentItem;
		private object item;
		private int insetedIndex;
		#endregion 
		#region properties
		public object ParentItem { get { return parentItem; } }
		public object Item { get { return item; } }
		public int InsetedIndex { get { return insetedIndex; } }
		/// <summary>
		/// Returns the collection passed as the new parent, not a single node.
		/// </summary>
		public TreeNodeCollection MovedNode { get { return newParentNode; } }
		public TreeNodeCollection OldParentNode { get { return oldParentNode; } }
		#endregion 
	}
}
