// Stand-in for Janus.Windows.UI.CommandBars.UIRebar (commercial library, not available): a docked
// panel that stacks the command bars placed in it, one row each by RowIndex, and takes their height.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	public class UIRebar : Panel, ISupportInitialize
	{
		private readonly UICommandBarCollection commandBars = new UICommandBarCollection();

		public UICommandBarCollection CommandBars
		{
			get { return commandBars; }
		}

		private UICommandManager commandManager;

		public UICommandManager CommandManager
		{
			get { return commandManager; }
			set { commandManager = value; }
		}

		private readonly FormatStyle formatStyle = new FormatStyle();

		public FormatStyle FormatStyle
		{
			get { return formatStyle; }
		}

		private readonly FormatStyle commandBarsFormatStyle = new FormatStyle();

		public FormatStyle CommandBarsFormatStyle
		{
			get { return commandBarsFormatStyle; }
		}

		private VisualStyle visualStyle;

		public VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			ArrayList bars = new ArrayList();
			foreach (Control control in Controls)
			{
				UICommandBar bar = control as UICommandBar;
				if (bar != null && bar.Shown)
				{
					int index = 0;
					while (index < bars.Count && ((UICommandBar)bars[index]).RowIndex <= bar.RowIndex)
					{
						index++;
					}
					bars.Insert(index, bar);
				}
			}
			bool horizontal = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
			// Bars are stacked only in a rebar docked at the top or bottom. A left or right rebar
			// returns here without placing its bars, unlike Janus, whose side rebars hold vertical
			// command bars.
			if (!horizontal)
			{
				return;
			}
			int y = 0;
			foreach (UICommandBar bar in bars)
			{
				int height = bar.PreferredSize.Height;
				bar.SetBounds(0, y, ClientSize.Width, height);
				y += height;
			}
			if (Height != y)
			{
				Height = y;
			}
		}
	}
}
