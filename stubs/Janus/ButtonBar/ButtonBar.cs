// Stand-in for Janus.Windows.ButtonBar.ButtonBar (commercial library, not available): an Outlook
// style bar of group headers; the selected group shows its items (or its container control) under
// its header. A click on a header raises SelectingGroup, which may cancel, then GroupClick; a click
// on an item raises SelectingItem, which may cancel, then ItemClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.ButtonBar
{
	public class ButtonBar : Control, ISupportInitialize
	{
		#region Fields

		private const int HeaderHeight = 26;
		private ButtonBarGroupCollection groups;
		private ButtonBarGroup selectedGroup;
		private ButtonBarItem selectedItem;
		private ImageList smallImageList;
		private ImageList largeImageList;

		#endregion

		public event GroupEventHandler GroupClick;
		public event GroupCancelEventHandler SelectingGroup;
		public event ItemEventHandler ItemClick;
		public event ItemCancelEventHandler SelectingItem;

		public ButtonBar()
		{
			groups = new ButtonBarGroupCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		#region Properties

		public ButtonBarGroupCollection Groups
		{
			get { return groups; }
		}

		public ButtonBarGroup SelectedGroup
		{
			get { return selectedGroup; }
			set
			{
				selectedGroup = value;
				PerformLayout();
				Invalidate();
			}
		}

		public ButtonBarItem SelectedItem
		{
			get { return selectedItem; }
			set
			{
				selectedItem = value;
				Invalidate();
			}
		}

		public ImageList SmallImageList
		{
			get { return smallImageList; }
			set { smallImageList = value; Invalidate(); }
		}

		public ImageList LargeImageList
		{
			get { return largeImageList; }
			set { largeImageList = value; Invalidate(); }
		}

		private bool allowDragGroups;

		public bool AllowDragGroups
		{
			get { return allowDragGroups; }
			set { allowDragGroups = value; }
		}

		private BorderStyle borderStyle;

		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; }
		}

		private DragMode dragMode;

		public DragMode DragMode
		{
			get { return dragMode; }
			set { dragMode = value; }
		}

		private DragStyle dragStyle;

		public DragStyle DragStyle
		{
			get { return dragStyle; }
			set { dragStyle = value; }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private GroupAppearance groupAppearance;

		public GroupAppearance GroupAppearance
		{
			get { return groupAppearance; }
			set { groupAppearance = value; }
		}

		private Size largeImageSize;

		public Size LargeImageSize
		{
			get { return largeImageSize; }
			set { largeImageSize = value; }
		}

		private SelectionArea selectionArea;

		public SelectionArea SelectionArea
		{
			get { return selectionArea; }
			set { selectionArea = value; }
		}

		private Size smallImageSize;

		public Size SmallImageSize
		{
			get { return smallImageSize; }
			set { smallImageSize = value; }
		}

		private ThemedArea themedAreas;

		public ThemedArea ThemedAreas
		{
			get { return themedAreas; }
			set { themedAreas = value; }
		}

		private VisualStyle visualStyle;

		public VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		/// <summary>
		/// The stub tracks no mouse hover, so the two hover styles never change the drawing, and
		/// this background style is not read either; the Janus bar paints with these styles.
		/// </summary>
		private readonly FormatStyle groupsBackgroundFormatStyle = new FormatStyle();

		public FormatStyle GroupsBackgroundFormatStyle
		{
			get { return groupsBackgroundFormatStyle; }
		}

		private readonly FormatStyle groupsFormatStyle = new FormatStyle();

		public FormatStyle GroupsFormatStyle
		{
			get { return groupsFormatStyle; }
		}

		private readonly FormatStyle hoverGroupFormatStyle = new FormatStyle();

		public FormatStyle HoverGroupFormatStyle
		{
			get { return hoverGroupFormatStyle; }
		}

		private readonly FormatStyle hoverItemFormatStyle = new FormatStyle();

		public FormatStyle HoverItemFormatStyle
		{
			get { return hoverItemFormatStyle; }
		}

		private readonly FormatStyle itemsFormatStyle = new FormatStyle();

		public FormatStyle ItemsFormatStyle
		{
			get { return itemsFormatStyle; }
		}

		private readonly FormatStyle selectedItemFormatStyle = new FormatStyle();

		public FormatStyle SelectedItemFormatStyle
		{
			get { return selectedItemFormatStyle; }
		}

		#endregion

		#region Methods

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			GroupsChanged();
		}

		/// <summary>The item drawn at the point (client coordinates), or null.</summary>
		public ButtonBarItem GetItemFromPoint(Point point)
		{
			if (selectedGroup == null || selectedGroup.Container)
			{
				return null;
			}
			foreach (ButtonBarItem item in selectedGroup.Items)
			{
				if (item.Bounds.Contains(point))
				{
					return item;
				}
			}
			return null;
		}

		internal void GroupsChanged()
		{
			if (selectedGroup != null && !groups.Contains(selectedGroup))
			{
				selectedGroup = null;
				selectedItem = null;
			}
			if (selectedGroup == null && groups.Count > 0)
			{
				selectedGroup = groups[0];
			}
			PerformLayout();
			Invalidate();
		}

		private ButtonBarGroup GetGroupFromPoint(Point point)
		{
			foreach (ButtonBarGroup group in groups)
			{
				if (group.HeaderBounds.Contains(point))
				{
					return group;
				}
			}
			return null;
		}

		/// <summary>Places the headers and the selected group's items or container control.</summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle area = ClientRectangle;
			int index = 0;
			int selectedIndex = selectedGroup == null ? -1 : groups.IndexOf(selectedGroup);
			int y = area.Top;
			foreach (ButtonBarGroup group in groups)
			{
				if (index > selectedIndex && selectedIndex >= 0)
				{
					break;
				}
				group.HeaderBounds = new Rectangle(area.Left, y, area.Width, HeaderHeight);
				y += HeaderHeight;
				index++;
			}
			int bottom = area.Bottom - (groups.Count - index) * HeaderHeight;
			int tail = bottom;
			for (int i = index; i < groups.Count; i++)
			{
				groups[i].HeaderBounds = new Rectangle(area.Left, tail, area.Width, HeaderHeight);
				tail += HeaderHeight;
			}
			Rectangle content = new Rectangle(area.Left, y, area.Width, Math.Max(0, bottom - y));
			foreach (ButtonBarGroup group in groups)
			{
				bool shown = group == selectedGroup;
				if (group.ContainerControl != null)
				{
					group.ContainerControl.Visible = shown && group.Container;
					if (shown)
					{
						group.ContainerControl.Bounds = content;
					}
				}
				int itemY = content.Top + 4;
				foreach (ButtonBarItem item in group.Items)
				{
					if (!shown || group.Container)
					{
						item.SetBounds(Rectangle.Empty);
						continue;
					}
					int height = group.View == ButtonBarView.LargeIcon ? 56 : 24;
					item.SetBounds(new Rectangle(content.Left + 4, itemY, content.Width - 8, height));
					itemY += height + 2;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Color back = ItemsFormatStyle.BackColor.IsEmpty ? SystemColors.Window : ItemsFormatStyle.BackColor;
			using (SolidBrush brush = new SolidBrush(back))
			{
				g.FillRectangle(brush, ClientRectangle);
			}
			Color headerBack = GroupsFormatStyle.BackColor.IsEmpty ? SystemColors.Control : GroupsFormatStyle.BackColor;
			Color headerFore = GroupsFormatStyle.ForeColor.IsEmpty ? SystemColors.ControlText : GroupsFormatStyle.ForeColor;
			Color itemFore = ItemsFormatStyle.ForeColor.IsEmpty ? ForeColor : ItemsFormatStyle.ForeColor;
			Color selectedBack = SelectedItemFormatStyle.BackColor.IsEmpty ? SystemColors.Highlight : SelectedItemFormatStyle.BackColor;
			using (SolidBrush headerBrush = new SolidBrush(headerBack))
			using (SolidBrush headerTextBrush = new SolidBrush(headerFore))
			using (SolidBrush itemTextBrush = new SolidBrush(itemFore))
			using (SolidBrush selectedBrush = new SolidBrush(selectedBack))
			using (StringFormat format = new StringFormat())
			{
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				foreach (ButtonBarGroup group in groups)
				{
					Rectangle header = group.HeaderBounds;
					g.FillRectangle(headerBrush, header);
					g.DrawRectangle(SystemPens.ControlDark, header.X, header.Y, header.Width - 1, header.Height - 1);
					g.DrawString(group.Text, Font, headerTextBrush, new RectangleF(header.X + 6, header.Y, header.Width - 12, header.Height), format);
					foreach (ButtonBarItem item in group.Items)
					{
						Rectangle bounds = item.Bounds;
						if (bounds.IsEmpty)
						{
							continue;
						}
						if (item == selectedItem)
						{
							g.FillRectangle(selectedBrush, bounds);
						}
						Image image = GetImage(item);
						if (group.View == ButtonBarView.LargeIcon)
						{
							if (image != null)
							{
								g.DrawImage(image, bounds.Left + (bounds.Width - image.Width) / 2, bounds.Top + 2, image.Width, image.Height);
							}
							using (StringFormat centred = new StringFormat())
							{
								centred.Alignment = StringAlignment.Center;
								centred.Trimming = StringTrimming.EllipsisCharacter;
								g.DrawString(item.Text, Font, itemTextBrush, new RectangleF(bounds.Left, bounds.Bottom - Font.Height - 4, bounds.Width, Font.Height + 2), centred);
							}
						}
						else
						{
							int textLeft = bounds.Left + 4;
							if (image != null)
							{
								g.DrawImage(image, bounds.Left + 2, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
								textLeft += image.Width + 4;
							}
							g.DrawString(item.Text, Font, itemTextBrush, new RectangleF(textLeft, bounds.Top, bounds.Right - textLeft, bounds.Height), format);
						}
					}
				}
			}
		}

		private Image GetImage(ButtonBarItem item)
		{
			int index = item == selectedItem && item.SmallImageFocusIndex >= 0 ? item.SmallImageFocusIndex : item.SmallImageIndex;
			if (smallImageList != null && index >= 0 && index < smallImageList.Images.Count)
			{
				return smallImageList.Images[index];
			}
			if (largeImageList != null && item.LargeImageIndex >= 0 && item.LargeImageIndex < largeImageList.Images.Count)
			{
				return largeImageList.Images[item.LargeImageIndex];
			}
			return null;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			ButtonBarGroup group = GetGroupFromPoint(e.Location);
			if (group != null)
			{
				GroupCancelEventArgs cancelArgs = new GroupCancelEventArgs(group);
				if (SelectingGroup != null)
				{
					SelectingGroup(this, cancelArgs);
				}
				if (!cancelArgs.Cancel)
				{
					SelectedGroup = group;
					if (GroupClick != null)
					{
						GroupClick(this, new GroupEventArgs(group));
					}
				}
				return;
			}
			ButtonBarItem item = GetItemFromPoint(e.Location);
			if (item != null)
			{
				ItemCancelEventArgs cancelArgs = new ItemCancelEventArgs(item);
				if (SelectingItem != null)
				{
					SelectingItem(this, cancelArgs);
				}
				if (!cancelArgs.Cancel)
				{
					SelectedItem = item;
					if (ItemClick != null)
					{
						ItemClick(this, new ItemEventArgs(item));
					}
				}
			}
		}

		#endregion
	}
}
