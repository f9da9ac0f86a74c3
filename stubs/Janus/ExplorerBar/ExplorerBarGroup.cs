// Stand-in for the groups, items, events and format style of Janus.Windows.ExplorerBar (commercial
// library, not available): a group has a caption and shows its items as links or its container
// control; a click on an expandable group's caption folds it.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.ExplorerBar
{
	/// <summary>
	/// Groups, items, the click event and format style used by the explorer bar. Changing a group's
	/// text, visibility, enabled state or expansion, or adding an item, lays out and repaints the
	/// owning bar once the group is in its Groups collection, which sets and clears that owner; an
	/// Enabled change also reaches the container control. Bounds come from the bar's layout, while
	/// keys, tooltips, cursors, borders and gradients are only stored.
	/// </summary>
	public delegate void ItemEventHandler(object sender, ItemEventArgs e);

	public class ItemEventArgs : EventArgs
	{
		private ExplorerBarItem item;

		public ItemEventArgs(ExplorerBarItem item)
		{
			this.item = item;
		}

		public ExplorerBarItem Item
		{
			get { return item; }
		}
	}

	public class FormatStyle
	{
		private Color backColor = Color.Empty;

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		private Color backColorGradient = Color.Empty;

		public Color BackColorGradient
		{
			get { return backColorGradient; }
			set { backColorGradient = value; }
		}

		private BackgroundGradientMode backgroundGradientMode;

		public BackgroundGradientMode BackgroundGradientMode
		{
			get { return backgroundGradientMode; }
			set { backgroundGradientMode = value; }
		}

		private BackgroundThemeStyle backgroundThemeStyle;

		public BackgroundThemeStyle BackgroundThemeStyle
		{
			get { return backgroundThemeStyle; }
			set { backgroundThemeStyle = value; }
		}

		private Color foreColor = Color.Empty;

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}
	}

	public class ExplorerBarGroup
	{
		private ExplorerBarItemCollection items;
		private ExplorerBar owner;
		private bool visible = true;
		private bool enabled = true;
		private bool expanded = true;
		private string text = "";

		public ExplorerBarGroup()
		{
			items = new ExplorerBarItemCollection(this);
		}

		public ExplorerBarItemCollection Items
		{
			get { return items; }
		}

		private string key;

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		private int containerHeight;

		public int ContainerHeight
		{
			get { return containerHeight; }
			set { containerHeight = value; }
		}

		private bool expandable = true;

		public bool Expandable
		{
			get { return expandable; }
			set { expandable = value; }
		}

		private TriState showGroupBorder;

		public TriState ShowGroupBorder
		{
			get { return showGroupBorder; }
			set { showGroupBorder = value; }
		}

		private bool showGroupCaption = true;

		public bool ShowGroupCaption
		{
			get { return showGroupCaption; }
			set { showGroupCaption = value; }
		}

		private bool container;

		public bool Container
		{
			get { return container; }
			set { container = value; }
		}

		private ExplorerBarContainerControl containerControl;

		public ExplorerBarContainerControl ContainerControl
		{
			get { return containerControl; }
			set { containerControl = value; }
		}

		private readonly FormatStyle formatStyle = new FormatStyle();

		public FormatStyle FormatStyle
		{
			get { return formatStyle; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; Changed(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Changed(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (ContainerControl != null)
				{
					ContainerControl.Enabled = value;
				}
				Changed();
			}
		}

		internal bool Expanded
		{
			get { return expanded; }
			set { expanded = value; Changed(); }
		}

		internal ExplorerBar Owner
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

	public class ExplorerBarItem
	{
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

		private string toolTipText;

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; }
		}

		private Cursor cursor;

		public Cursor Cursor
		{
			get { return cursor; }
			set { cursor = value; }
		}

		private readonly FormatStyle formatStyle = new FormatStyle();

		public FormatStyle FormatStyle
		{
			get { return formatStyle; }
		}

		private Rectangle bounds;

		internal Rectangle Bounds
		{
			get { return bounds; }
			set { bounds = value; }
		}
	}

	public class ExplorerBarContainerControl : Panel
	{
	}

	public class ExplorerBarGroupCollection : CollectionBase
	{
		private ExplorerBar owner;

		internal ExplorerBarGroupCollection(ExplorerBar owner)
		{
			this.owner = owner;
		}

		internal ExplorerBarGroup this[int index]
		{
			get { return (ExplorerBarGroup)List[index]; }
		}

		internal ExplorerBarGroup this[string key]
		{
			get
			{
				foreach (ExplorerBarGroup group in List)
				{
					if (group.Key == key)
					{
						return group;
					}
				}
				return null;
			}
		}

		public void AddRange(ExplorerBarGroup[] groups)
		{
			foreach (ExplorerBarGroup group in groups)
			{
				List.Add(group);
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ExplorerBarGroup)value).Owner = owner;
			owner.PerformLayout();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((ExplorerBarGroup)value).Owner = null;
			owner.PerformLayout();
		}
	}

	public class ExplorerBarItemCollection : CollectionBase
	{
		private ExplorerBarGroup group;

		internal ExplorerBarItemCollection(ExplorerBarGroup group)
		{
			this.group = group;
		}

		internal ExplorerBarItem this[int index]
		{
			get { return (ExplorerBarItem)List[index]; }
		}

		public void AddRange(ExplorerBarItem[] items)
		{
			foreach (ExplorerBarItem item in items)
			{
				List.Add(item);
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			group.Changed();
		}
	}
}
