/*
 * Carries the container, the affected item and its index to the root's ItemInserted and
 * ItemRemoved handlers. For a removal, the index is the position the item had before it was taken
 * out.
 */
using System;

namespace ZalmeLin.TemplateManagement.LayoutControl
{
	/// <summary>
	/// Summary description for LayoutItemOperationEventArgs.
	/// </summary>
	public class LayoutItemOperationEventArgs: System.EventArgs
	{
		private LayoutItemContainer container;
		private LayoutItem item;
		private int index;

		public LayoutItemOperationEventArgs(LayoutItemContainer container, LayoutItem item, int index) : base()
		{
			this.container = container;
			this.item = item;
			this.index = index;
		}

		public LayoutItemContainer Container
		{get{return this.container;}}

		public LayoutItem Item
		{get{return this.item;}}

		public int Index
		{get{return this.index;}}
	}
}
