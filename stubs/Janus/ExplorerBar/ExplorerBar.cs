// Stand-in for Janus.Windows.ExplorerBar.ExplorerBar (commercial library, not available): a
// scrolling column of groups, each a caption over its container control or its item links; a click
// on an item raises ItemClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.ExplorerBar
{
	/// <summary>
	/// A scrolling panel that stacks its visible groups: OnLayout gives each a 24 pixel caption,
	/// then either its container control, sized by ContainerHeight when positive, or one 20 pixel
	/// row per item, with 8 pixels between groups, and sets the scroll size. OnPaint draws captions
	/// and item text from those bounds. A click on a caption folds an expandable group, and a click
	/// on an item of an enabled group raises ItemClick. Only the background, caption and item
	/// colours are used; the other settings are only stored.
	/// </summary>
	public class ExplorerBar : Panel, ISupportInitialize
	{
		private const int HeaderHeight = 24;
		private const int ItemHeight = 20;
		private ExplorerBarGroupCollection groups;

		public event ItemEventHandler ItemClick;

		public ExplorerBar()
		{
			groups = new ExplorerBarGroupCollection(this);
			AutoScroll = true;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		#region Properties

		public ExplorerBarGroupCollection Groups
		{
			get { return groups; }
		}

		private BorderStyle borderStyle;

		public new BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; }
		}

		private BackgroundThemeStyle backgroundThemeStyle;

		public BackgroundThemeStyle BackgroundThemeStyle
		{
			get { return backgroundThemeStyle; }
			set { backgroundThemeStyle = value; }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private HeaderRoundCorners headerRoundedCorners;

		public HeaderRoundCorners HeaderRoundedCorners
		{
			get { return headerRoundedCorners; }
			set { headerRoundedCorners = value; }
		}

		private bool selectable;

		public bool Selectable
		{
			get { return selectable; }
			set { selectable = value; }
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

		private readonly FormatStyle backgroundFormatStyle = new FormatStyle();

		public FormatStyle BackgroundFormatStyle
		{
			get { return backgroundFormatStyle; }
		}

		private readonly FormatStyle groupsFormatStyle = new FormatStyle();

		public FormatStyle GroupsFormatStyle
		{
			get { return groupsFormatStyle; }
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

		private readonly FormatStyle specialGroupsFormatStyle = new FormatStyle();

		public FormatStyle SpecialGroupsFormatStyle
		{
			get { return specialGroupsFormatStyle; }
		}

		#endregion

		#region Methods

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			if (!BackgroundFormatStyle.BackColor.IsEmpty)
			{
				BackColor = BackgroundFormatStyle.BackColor;
			}
			PerformLayout();
		}

		/// <summary>Stacks the visible groups: caption, then container control or items.</summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int width = ClientSize.Width - 8;
			int y = AutoScrollPosition.Y + 4;
			foreach (ExplorerBarGroup group in groups)
			{
				if (!group.Visible)
				{
					group.HeaderBounds = Rectangle.Empty;
					if (group.ContainerControl != null)
					{
						group.ContainerControl.Visible = false;
					}
					continue;
				}
				if (group.ShowGroupCaption)
				{
					group.HeaderBounds = new Rectangle(4, y, width, HeaderHeight);
					y += HeaderHeight;
				}
				else
				{
					group.HeaderBounds = Rectangle.Empty;
				}
				if (group.Container && group.ContainerControl != null)
				{
					group.ContainerControl.Visible = group.Expanded;
					if (group.Expanded)
					{
						int height = group.ContainerHeight > 0 ? group.ContainerHeight : group.ContainerControl.Height;
						group.ContainerControl.SetBounds(4, y, width, height);
						y += height;
					}
				}
				foreach (ExplorerBarItem item in group.Items)
				{
					if (group.Expanded && !group.Container)
					{
						item.Bounds = new Rectangle(12, y, width - 8, ItemHeight);
						y += ItemHeight;
					}
					else
					{
						item.Bounds = Rectangle.Empty;
					}
				}
				y += 8;
			}
			AutoScrollMinSize = new Size(0, y - AutoScrollPosition.Y);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			foreach (ExplorerBarGroup group in groups)
			{
				if (!group.Visible)
				{
					continue;
				}
				if (!group.HeaderBounds.IsEmpty)
				{
					FormatStyle style = !group.FormatStyle.BackColor.IsEmpty ? group.FormatStyle : GroupsFormatStyle;
					Color back = style.BackColor.IsEmpty ? SystemColors.ActiveCaption : style.BackColor;
					Color fore = style.ForeColor.IsEmpty ? SystemColors.ActiveCaptionText : style.ForeColor;
					using (SolidBrush backBrush = new SolidBrush(back))
					using (SolidBrush foreBrush = new SolidBrush(fore))
					using (Font bold = new Font(Font, FontStyle.Bold))
					using (StringFormat format = new StringFormat())
					{
						format.LineAlignment = StringAlignment.Center;
						g.FillRectangle(backBrush, group.HeaderBounds);
						Rectangle textArea = group.HeaderBounds;
						textArea.Inflate(-6, 0);
						g.DrawString(group.Text, bold, foreBrush, textArea, format);
					}
				}
				Color itemFore = ItemsFormatStyle.ForeColor.IsEmpty ? SystemColors.HotTrack : ItemsFormatStyle.ForeColor;
				using (SolidBrush itemBrush = new SolidBrush(group.Enabled ? itemFore : SystemColors.GrayText))
				using (StringFormat format = new StringFormat())
				{
					format.LineAlignment = StringAlignment.Center;
					foreach (ExplorerBarItem item in group.Items)
					{
						if (!item.Bounds.IsEmpty)
						{
							g.DrawString(item.Text, Font, itemBrush, item.Bounds, format);
						}
					}
				}
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			foreach (ExplorerBarGroup group in groups)
			{
				if (!group.Visible)
				{
					continue;
				}
				if (group.HeaderBounds.Contains(e.Location))
				{
					if (group.Expandable)
					{
						group.Expanded = !group.Expanded;
					}
					return;
				}
				if (!group.Enabled)
				{
					continue;
				}
				foreach (ExplorerBarItem item in group.Items)
				{
					if (item.Bounds.Contains(e.Location))
					{
						if (ItemClick != null)
						{
							ItemClick(this, new ItemEventArgs(item));
						}
						return;
					}
				}
			}
		}

		#endregion
	}
}
