// Stand-in for the groups and items of Janus.Windows.ButtonBar (commercial library, not available):
// a group holds items or a container control; an item has text, images and the bounds the bar
// last drew it in.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.ButtonBar
{
	public class ButtonBarGroup
	{
		private ButtonBarItemCollection items;
		private ButtonBar owner;

		public ButtonBarGroup()
		{
			items = new ButtonBarItemCollection(this);
		}

		public ButtonBarItemCollection Items
		{
			get { return items; }
		}

		private string key;

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		private string text;

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// The stub's bar ignores this and draws every header's text from the left; the Janus bar
		/// places header text by this alignment.
		/// </summary>
		private Alignment textAlignment;

		public Alignment TextAlignment
		{
			get { return textAlignment; }
			set { textAlignment = value; }
		}

		private ButtonBarView view;

		public ButtonBarView View
		{
			get { return view; }
			set { view = value; }
		}

		private bool container;

		public bool Container
		{
			get { return container; }
			set { container = value; }
		}

		private ButtonBarContainerControl containerControl;

		public ButtonBarContainerControl ContainerControl
		{
			get { return containerControl; }
			set { containerControl = value; }
		}

		internal ButtonBar Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		private Rectangle headerBounds;

		internal Rectangle HeaderBounds
		{
			get { return headerBounds; }
			set { headerBounds = value; }
		}

		internal void Changed()
		{
			if (owner != null)
			{
				owner.PerformLayout();
				owner.Invalidate();
			}
		}
	}

	public class ButtonBarItem
	{
		private string text = "";
		private int smallImageIndex = -1;
		private int smallImageFocusIndex = -1;
		private int largeImageIndex = -1;
		private Rectangle bounds = Rectangle.Empty;
		private ButtonBarGroup group;

		private string key;

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		private int smallImageDisabledIndex = -1;

		public int SmallImageDisabledIndex
		{
			get { return smallImageDisabledIndex; }
			set { smallImageDisabledIndex = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; Changed(); }
		}

		public int SmallImageIndex
		{
			get { return smallImageIndex; }
			set { smallImageIndex = value; Changed(); }
		}

		public int SmallImageFocusIndex
		{
			get { return smallImageFocusIndex; }
			set { smallImageFocusIndex = value; Changed(); }
		}

		public int LargeImageIndex
		{
			get { return largeImageIndex; }
			set { largeImageIndex = value; Changed(); }
		}

		/// <summary>Where the bar drew the item, in the bar's client coordinates (empty while hidden).</summary>
		public Rectangle Bounds
		{
			get { return bounds; }
		}

		internal void SetBounds(Rectangle value)
		{
			bounds = value;
		}

		internal ButtonBarGroup Group
		{
			get { return group; }
			set { group = value; }
		}

		private void Changed()
		{
			if (group != null && group.Owner != null)
			{
				group.Owner.Invalidate();
			}
		}
	}

	public class ButtonBarContainerControl : Panel
	{
	}

	public class ButtonBarGroupCollection : CollectionBase
	{
		private ButtonBar owner;

		internal ButtonBarGroupCollection(ButtonBar owner)
		{
			this.owner = owner;
		}

		public ButtonBarGroup this[int index]
		{
			get { return (ButtonBarGroup)List[index]; }
		}

		internal bool Contains(ButtonBarGroup group)
		{
			return List.Contains(group);
		}

		internal int IndexOf(ButtonBarGroup group)
		{
			return List.IndexOf(group);
		}

		public int Add(ButtonBarGroup group)
		{
			return List.Add(group);
		}

		public void AddRange(ButtonBarGroup[] groups)
		{
			foreach (ButtonBarGroup group in groups)
			{
				List.Add(group);
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ButtonBarGroup)value).Owner = owner;
			owner.GroupsChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ButtonBarGroup)value).Owner = null;
			owner.GroupsChanged();
		}

		protected override void OnClear()
		{
			foreach (ButtonBarGroup group in List)
			{
				group.Owner = null;
			}
		}

		protected override void OnClearComplete()
		{
			owner.GroupsChanged();
		}
	}

	public class ButtonBarItemCollection : CollectionBase
	{
		private ButtonBarGroup group;

		internal ButtonBarItemCollection(ButtonBarGroup group)
		{
			this.group = group;
		}

		public ButtonBarItem this[int index]
		{
			get { return (ButtonBarItem)List[index]; }
		}

		public int Add(ButtonBarItem item)
		{
			return List.Add(item);
		}

		public void AddRange(ButtonBarItem[] items)
		{
			foreach (ButtonBarItem item in items)
			{
				List.Add(item);
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ButtonBarItem)value).Group = group;
			group.Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ButtonBarItem)value).Group = null;
			group.Changed();
		}

		protected override void OnClearComplete()
		{
			group.Changed();
		}
	}
}
