// Stand-in for Janus.Windows.UI.CommandBars.UICommandBar (commercial library, not available):
// a tool strip showing its commands; a UIRebar stacks the bars it holds by RowIndex.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	public class UICommandBar : ToolStrip, ISupportInitialize
	{
		private UICommandCollection commands;
		private CommandBarType commandBarType = CommandBarType.ToolBar;
		private bool initializing;
		private bool shown = true;

		public event CommandEventHandler CommandPopup;

		public UICommandBar()
		{
			commands = new UICommandCollection(this);
			Dock = DockStyle.None;
			GripStyle = ToolStripGripStyle.Hidden;
			AutoSize = false;
		}

		#region Properties

		public UICommandCollection Commands
		{
			get { return commands; }
		}

		public CommandBarType CommandBarType
		{
			get { return commandBarType; }
			set { commandBarType = value; }
		}

		private UICommandManager commandManager;

		public UICommandManager CommandManager
		{
			get { return commandManager; }
			set { commandManager = value; }
		}

		private string key;

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		private int rowIndex;

		public int RowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; }
		}

		private InheritableBoolean allowClose;

		public InheritableBoolean AllowClose
		{
			get { return allowClose; }
			set { allowClose = value; }
		}

		private InheritableBoolean allowCustomize;

		public InheritableBoolean AllowCustomize
		{
			get { return allowCustomize; }
			set { allowCustomize = value; }
		}

		private InheritableBoolean allowMerge;

		public InheritableBoolean AllowMerge
		{
			get { return allowMerge; }
			set { allowMerge = value; }
		}

		private InheritableBoolean lockCommandBar;

		public InheritableBoolean LockCommandBar
		{
			get { return lockCommandBar; }
			set { lockCommandBar = value; }
		}

		private InheritableBoolean showAddRemoveButton;

		public InheritableBoolean ShowAddRemoveButton
		{
			get { return showAddRemoveButton; }
			set { showAddRemoveButton = value; }
		}

		private InheritableBoolean showCustomizeButton;

		public InheritableBoolean ShowCustomizeButton
		{
			get { return showCustomizeButton; }
			set { showCustomizeButton = value; }
		}

		private InheritableBoolean showToolTips;

		public InheritableBoolean ShowToolTips
		{
			get { return showToolTips; }
			set { showToolTips = value; }
		}

		private InheritableBoolean useThemes;

		public InheritableBoolean UseThemes
		{
			get { return useThemes; }
			set { useThemes = value; }
		}

		private InheritableBoolean wrappable;

		public InheritableBoolean Wrappable
		{
			get { return wrappable; }
			set { wrappable = value; }
		}

		private CommandStyle commandsStyle;

		public CommandStyle CommandsStyle
		{
			get { return commandsStyle; }
			set { commandsStyle = value; }
		}

		private Point floatingLocation;

		public Point FloatingLocation
		{
			get { return floatingLocation; }
			set { floatingLocation = value; }
		}

		private Size floatingSize;

		public Size FloatingSize
		{
			get { return floatingSize; }
			set { floatingSize = value; }
		}

		private View view;

		public View View
		{
			get { return view; }
			set { view = value; }
		}

		private VisualStyle visualStyle;

		public VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		private readonly StateStyles commandsStateStyles = new StateStyles();

		public StateStyles CommandsStateStyles
		{
			get { return commandsStateStyles; }
		}

		private readonly FormatStyle formatStyle = new FormatStyle();

		public FormatStyle FormatStyle
		{
			get { return formatStyle; }
		}

		private readonly PopupSettings popupSettings = new PopupSettings();

		public PopupSettings PopupSettings
		{
			get { return popupSettings; }
		}

		/// <summary>Whether the bar was asked to show (Visible also depends on the parents).</summary>
		internal bool Shown
		{
			get { return shown; }
		}

		#endregion

		#region Methods

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			// Of all the style settings, only FormatStyle.BackColor reaches the screen in this
			// stub. VisualStyle, UseThemes, CommandsStateStyles and the other stored values are
			// kept but never read, whereas Janus applies them when it paints the bar.
			if (!formatStyle.BackColor.IsEmpty)
			{
				// The system renderer paints BackColor; the professional one paints its own gradient.
				RenderMode = ToolStripRenderMode.System;
				BackColor = formatStyle.BackColor;
			}
			RebuildItems();
		}

		/// <summary>Shows the bar's commands as its tool strip items.</summary>
		internal void RebuildItems()
		{
			if (initializing)
			{
				return;
			}
			SuspendLayout();
			Items.Clear();
			foreach (UICommand command in commands)
			{
				Items.Add(command.CreateItem(commandBarType == CommandBarType.MenuBar));
			}
			ResumeLayout(true);
		}

		protected internal virtual void OnCommandPopup(CommandEventArgs e)
		{
			if (CommandPopup != null)
			{
				CommandPopup(this, e);
			}
		}

		protected override void SetVisibleCore(bool value)
		{
			shown = value;
			base.SetVisibleCore(value);
			if (Parent != null)
			{
				Parent.PerformLayout();
			}
		}

		#endregion
	}
}
