// Stand-in for Janus.Windows.UI.Tab.UITab (commercial library, not available): a strip of tab
// buttons over (or under) the selected page; a click on a tab raises ChangingSelectedTab, which may
// cancel, then shows the page and raises SelectedTabChanged.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
	public class UITab : Control, ISupportInitialize
	{
		#region Fields

		private UITabPageCollection tabPages;
		private ToolStrip strip;
		private UITabPage selectedTab;
		private bool showTabs = true;
		private TabStripAlignment tabStripAlignment = TabStripAlignment.Top;
		private System.Windows.Forms.TabSizeMode sizeMode = System.Windows.Forms.TabSizeMode.Normal;
		private Size itemSize = new Size(0, 20);
		private ImageList imageList;

		#endregion

		public event TabCancelEventHandler ChangingSelectedTab;
		public event TabEventHandler SelectedTabChanged;

		public UITab()
		{
			tabPages = new UITabPageCollection(this);
			// The tabs are ToolStripButtons on a plain ToolStrip, so VisualStyle, TextOrientation,
			// PageBorder and the format styles are stored but never change the drawing. Janus
			// instead paints its tabs by those settings.
			strip = new ToolStrip();
			strip.GripStyle = ToolStripGripStyle.Hidden;
			strip.Dock = DockStyle.None;
			strip.AutoSize = false;
			strip.CanOverflow = false;
			Controls.Add(strip);
		}

		#region Properties

		public UITabPageCollection TabPages
		{
			get { return tabPages; }
		}

		public UITabPage SelectedTab
		{
			get { return selectedTab; }
			set { Select(value); }
		}

		public int SelectedIndex
		{
			get { return selectedTab == null ? -1 : tabPages.IndexOf(selectedTab); }
			set { Select(value >= 0 && value < tabPages.Count ? tabPages[value] : null); }
		}

		public bool ShowTabs
		{
			get { return showTabs; }
			set { showTabs = value; PerformLayout(); }
		}

		public TabStripAlignment TabStripAlignment
		{
			get { return tabStripAlignment; }
			set { tabStripAlignment = value; PerformLayout(); }
		}

		public System.Windows.Forms.TabSizeMode SizeMode
		{
			get { return sizeMode; }
			set { sizeMode = value; RefreshTabs(); }
		}

		public Size ItemSize
		{
			get { return itemSize; }
			set { itemSize = value; RefreshTabs(); }
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; RefreshTabs(); }
		}

		private Color flatBorderColor;

		public Color FlatBorderColor
		{
			get { return flatBorderColor; }
			set { flatBorderColor = value; }
		}

		private bool focusOnClick;

		public bool FocusOnClick
		{
			get { return focusOnClick; }
			set { focusOnClick = value; }
		}

		private PageBorder pageBorder;

		public PageBorder PageBorder
		{
			get { return pageBorder; }
			set { pageBorder = value; }
		}

		private bool showFocusRectangle;

		public bool ShowFocusRectangle
		{
			get { return showFocusRectangle; }
			set { showFocusRectangle = value; }
		}

		private TextOrientation textOrientation;

		public TextOrientation TextOrientation
		{
			get { return textOrientation; }
			set { textOrientation = value; }
		}

		private bool useThemes;

		public bool UseThemes
		{
			get { return useThemes; }
			set { useThemes = value; }
		}

		private TabVisualStyle visualStyle;

		public TabVisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		private readonly FormatStyle panelFormatStyle = new FormatStyle();

		public FormatStyle PanelFormatStyle
		{
			get { return panelFormatStyle; }
		}

		private readonly FormatStyle tabStripFormatStyle = new FormatStyle();

		public FormatStyle TabStripFormatStyle
		{
			get { return tabStripFormatStyle; }
		}

		private readonly StateStyles tabsStateStyles = new StateStyles();

		public StateStyles TabsStateStyles
		{
			get { return tabsStateStyles; }
		}

		#endregion

		#region Methods

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			RefreshTabs();
		}

		private void Select(UITabPage page)
		{
			if (page == selectedTab)
			{
				return;
			}
			if (page != null)
			{
				TabCancelEventArgs cancelArgs = new TabCancelEventArgs(page);
				if (ChangingSelectedTab != null)
				{
					ChangingSelectedTab(this, cancelArgs);
				}
				if (cancelArgs.Cancel)
				{
					return;
				}
			}
			ShowPage(page);
			if (SelectedTabChanged != null)
			{
				SelectedTabChanged(this, new TabEventArgs(page));
			}
		}

		private void ShowPage(UITabPage page)
		{
			selectedTab = page;
			foreach (UITabPage each in tabPages)
			{
				each.Visible = each == page;
			}
			RefreshTabs();
			PerformLayout();
		}

		internal void PageAdded(UITabPage page)
		{
			page.Owner = this;
			if (!Controls.Contains(page))
			{
				Controls.Add(page);
			}
			if (selectedTab == null && page.TabVisible)
			{
				ShowPage(page);
			}
			else
			{
				page.Visible = page == selectedTab;
				RefreshTabs();
			}
		}

		internal void PageRemoved(UITabPage page)
		{
			if (page != null)
			{
				Controls.Remove(page);
			}
			else
			{
				for (int i = Controls.Count - 1; i >= 0; i--)
				{
					if (Controls[i] is UITabPage)
					{
						Controls.RemoveAt(i);
					}
				}
			}
			if (selectedTab != null && !tabPages.Contains(selectedTab))
			{
				ShowPage(tabPages.Count > 0 ? tabPages[0] : null);
			}
			RefreshTabs();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			UITabPage page = e.Control as UITabPage;
			if (page != null)
			{
				tabPages.Add(page);
			}
		}

		/// <summary>Rebuilds the tab buttons from the pages that show a tab.</summary>
		internal void RefreshTabs()
		{
			strip.SuspendLayout();
			strip.Items.Clear();
			foreach (UITabPage page in tabPages)
			{
				if (!page.TabVisible)
				{
					continue;
				}
				ToolStripButton button = new ToolStripButton(page.Text);
				button.Tag = page;
				button.Checked = page == selectedTab;
				button.Image = page.Image;
				if (sizeMode == System.Windows.Forms.TabSizeMode.Fixed && itemSize.Width > 0)
				{
					button.AutoSize = false;
					button.Size = itemSize;
				}
				button.Click += new EventHandler(button_Click);
				strip.Items.Add(button);
			}
			strip.ResumeLayout();
			PerformLayout();
		}

		private void button_Click(object sender, EventArgs e)
		{
			Select((UITabPage)((ToolStripItem)sender).Tag);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle area = ClientRectangle;
			strip.Visible = showTabs;
			if (showTabs)
			{
				int height = Math.Max(itemSize.Height, strip.PreferredSize.Height);
				if (tabStripAlignment == TabStripAlignment.Bottom)
				{
					strip.SetBounds(area.Left, area.Bottom - height, area.Width, height);
				}
				else
				{
					strip.SetBounds(area.Left, area.Top, area.Width, height);
					area.Y += height;
				}
				area.Height = Math.Max(0, area.Height - height);
			}
			foreach (UITabPage page in tabPages)
			{
				page.Dock = DockStyle.None;
				page.Bounds = area;
				page.Visible = page == selectedTab;
			}
		}

		#endregion
	}
}
