/*
 * Event data for cancellable tree item events, built from a node's Tag, its parent's Tag and its
 * index; handlers set Cancel to true to stop the action.
 */
using System.Windows.Forms;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Detail of class ItemCancelEventArgs.
	/// </summary>
	public class ItemCancelEventArgs : ExItemEventArgs
	{
		#region constructors
		public static ItemCancelEventArgs Create(TreeNode node) {

			// A null node yields empty data with index -1.
			if (node == null) {
				return new ItemCancelEventArgs(null, null, -1, false);
			}

			TreeNode parent = node.Parent;

			// A root node has no parent, so the parent item is null.
			return new ItemCancelEventArgs(
				parent != null ? parent.Tag : null,
				node.Tag, node.Index, false);
		}
		public ItemCancelEventArgs(object parentItem, object item, int insertedIndex,
			bool cancel) : base(parentItem, item, insertedIndex, null, null) {
			this.cancel = cancel;
		}
		#endregion 

		#region members
		private bool cancel = false;
		#endregion 

		#region properties
		public bool Cancel { get { return cancel; } set { cancel = value; } }
		#endregion 
	}
}
