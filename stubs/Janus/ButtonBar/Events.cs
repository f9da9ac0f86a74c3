// Stand-in for the group and item events of Janus.Windows.ButtonBar (commercial library, not available).
using System;
using System.ComponentModel;

namespace Janus.Windows.ButtonBar
{
	public delegate void GroupEventHandler(object sender, GroupEventArgs e);

	public delegate void GroupCancelEventHandler(object sender, GroupCancelEventArgs e);

	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	public delegate void ItemCancelEventHandler(object sender, ItemCancelEventArgs e);

	public class GroupEventArgs : EventArgs
	{
		private ButtonBarGroup group;

		public GroupEventArgs(ButtonBarGroup group)
		{
			this.group = group;
		}

		public ButtonBarGroup Group
		{
			get { return group; }
		}
	}

	public class GroupCancelEventArgs : CancelEventArgs
	{
		private ButtonBarGroup group;

		public GroupCancelEventArgs(ButtonBarGroup group)
		{
			this.group = group;
		}

		public ButtonBarGroup Group
		{
			get { return group; }
		}
	}

	public class ItemEventArgs : EventArgs
	{
		private ButtonBarItem item;

		public ItemEventArgs(ButtonBarItem item)
		{
			this.item = item;
		}

		public ButtonBarItem Item
		{
			get { return item; }
		}
	}

	public class ItemCancelEventArgs : CancelEventArgs
	{
		private ButtonBarItem item;

		public ItemCancelEventArgs(ButtonBarItem item)
		{
			this.item = item;
		}

		public ButtonBarItem Item
		{
			get { return item; }
		}
	}
}
