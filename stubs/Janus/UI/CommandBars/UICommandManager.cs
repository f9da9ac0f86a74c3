// Stand-in for Janus.Windows.UI.CommandBars.UICommandManager (commercial library, not available):
// holds the commands, command bars, context menus and rebars of a form or control, hands the
// context menus to the controls they belong to and raises CommandClick for every command clicked.
// A key press in the container control's form that matches the shortcut of one of the manager's
// own commands clicks that command.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	public class UICommandManager : Component, ISupportInitialize, IMessageFilter
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_SYSKEYDOWN = 0x104;
		private UICommandCollection commands;
		private Hashtable contextMenuByControl = new Hashtable();
		private Control containerControl;

		public event CommandEventHandler CommandClick;

		#region Constructors

		public UICommandManager()
		{
			commands = new UICommandCollection(this);
		}

		public UICommandManager(IContainer container) : this()
		{
			container.Add(this);
		}

		#endregion

		#region Properties

		public UICommandCollection Commands
		{
			get { return commands; }
		}

		private readonly UICommandBarCollection commandBars = new UICommandBarCollection();

		public UICommandBarCollection CommandBars
		{
			get { return commandBars; }
		}

		private readonly UIContextMenuCollection contextMenus = new UIContextMenuCollection();

		public UIContextMenuCollection ContextMenus
		{
			get { return contextMenus; }
		}

		private readonly StateStyles commandsStateStyles = new StateStyles();

		public StateStyles CommandsStateStyles
		{
			get { return commandsStateStyles; }
		}

		private readonly PopupSettings popupSettings = new PopupSettings();

		public PopupSettings PopupSettings
		{
			get { return popupSettings; }
		}

		private ImageList imageList;

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}

		private ImageList largeImageList;

		public ImageList LargeImageList
		{
			get { return largeImageList; }
			set { largeImageList = value; }
		}

		private Size largeImageSize;

		public Size LargeImageSize
		{
			get { return largeImageSize; }
			set { largeImageSize = value; }
		}

		private Size smallImageSize;

		public Size SmallImageSize
		{
			get { return smallImageSize; }
			set { smallImageSize = value; }
		}

		private UIRebar topRebar;

		public UIRebar TopRebar
		{
			get { return topRebar; }
			set { topRebar = value; }
		}

		private UIRebar bottomRebar;

		public UIRebar BottomRebar
		{
			get { return bottomRebar; }
			set { bottomRebar = value; }
		}

		private UIRebar leftRebar;

		public UIRebar LeftRebar
		{
			get { return leftRebar; }
			set { leftRebar = value; }
		}

		private UIRebar rightRebar;

		public UIRebar RightRebar
		{
			get { return rightRebar; }
			set { rightRebar = value; }
		}

		public Control ContainerControl
		{
			get { return containerControl; }
			set
			{
				if (containerControl == null && value != null)
				{
					Application.AddMessageFilter(this);
				}
				else if (containerControl != null && value == null)
				{
					Application.RemoveMessageFilter(this);
				}
				containerControl = value;
			}
		}

		private Guid id;

		public Guid Id
		{
			get { return id; }
			set { id = value; }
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

		private bool allowMerge;

		public bool AllowMerge
		{
			get { return allowMerge; }
			set { allowMerge = value; }
		}

		private bool lockCommandBars;

		public bool LockCommandBars
		{
			get { return lockCommandBars; }
			set { lockCommandBars = value; }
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

		private bool showQuickCustomizeMenu;

		public bool ShowQuickCustomizeMenu
		{
			get { return showQuickCustomizeMenu; }
			set { showQuickCustomizeMenu = value; }
		}

		private bool showShadowUnderMenus;

		public bool ShowShadowUnderMenus
		{
			get { return showShadowUnderMenus; }
			set { showShadowUnderMenus = value; }
		}

		private bool useThemes;

		public bool UseThemes
		{
			get { return useThemes; }
			set { useThemes = value; }
		}

		private VisualStyle visualStyle;

		public VisualStyle VisualStyle
		{
			get { return visualStyle; }
			set { visualStyle = value; }
		}

		#endregion

		#region Methods

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			foreach (UICommandBar bar in CommandBars)
			{
				bar.RebuildItems();
			}
		}

		/// <summary>Makes the menu the control's context menu (null removes it).</summary>
		public void SetContextMenu(Control control, UIContextMenu contextMenu)
		{
			if (contextMenu == null)
			{
				contextMenuByControl.Remove(control);
				control.ContextMenuStrip = null;
			}
			else
			{
				contextMenuByControl[control] = contextMenu;
				control.ContextMenuStrip = contextMenu.Strip;
			}
		}

		public UIContextMenu GetContextMenu(Control control)
		{
			return (UIContextMenu)contextMenuByControl[control];
		}

		/// <summary>Clicks the manager's command whose shortcut was pressed in the container control's form.</summary>
		public bool PreFilterMessage(ref Message m)
		{
			if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || containerControl == null)
			{
				return false;
			}
			Keys keys = (Keys)(int)m.WParam & Keys.KeyCode | Control.ModifierKeys;
			Control target = Control.FromHandle(m.HWnd);
			Form form = containerControl.FindForm();
			if (target == null || form == null || target.FindForm() != form)
			{
				return false;
			}
			foreach (UICommand command in commands)
			{
				if (command.Shortcut != Shortcut.None && (Keys)command.Shortcut == keys
					&& command.Enabled != InheritableBoolean.False && command.Visible != InheritableBoolean.False)
				{
					command.PerformClick();
					return true;
				}
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ContainerControl = null;
			}
			base.Dispose(disposing);
		}

		internal void OnCommandClick(CommandEventArgs e)
		{
			if (CommandClick != null)
			{
				CommandClick(this, e);
			}
		}

		#endregion
	}
}
