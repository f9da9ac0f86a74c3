// Stand-in for the Janus.Windows.UI.CommandBars.UICommand (commercial library, not available):
// a command shown by a command bar or context menu as a tool strip item. A command placed in a bar
// or menu takes what it leaves unset (text, image, type, state...) from the command manager's
// command with the same key, and follows that command's changes. A click raises the command's
// Click, then CommandClick of the context menu that holds it, then Click of the manager's command
// with the same key and the manager's CommandClick. A command with child commands shows them as its
// drop-down menu.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	public class UICommand : Component
	{
		#region Fields

		private string key = "";
		private string name;
		private string text;
		private Image image;
		private int imageIndex = -1;
		private int hotImageIndex = -1;
		private int controlWidth;
		private CommandType commandType = CommandType.Command;
		private bool commandTypeSet;
		private InheritableBoolean isChecked = InheritableBoolean.Default;
		private InheritableBoolean enabled = InheritableBoolean.Default;
		private InheritableBoolean visible = InheritableBoolean.Default;
		private InheritableBoolean defaultItem;
		private InheritableBoolean isEditableControl;
		private Shortcut shortcut = Shortcut.None;
		private string toolTipText;
		private Control control;
		private object tag;
		private readonly StateStyles stateStyles = new StateStyles();
		private object owner;
		private ToolStripItem item;
		private UICommandCollection commands;

		#endregion

		public event CommandEventHandler Click;

		#region Constructors

		public UICommand()
		{
			commands = new UICommandCollection(this);
		}

		public UICommand(string key) : this()
		{
			this.key = key;
		}

		#endregion

		#region Properties

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		/// <summary>The child commands, shown as the drop-down menu of this command.</summary>
		public UICommandCollection Commands
		{
			get { return commands; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public StateStyles StateStyles
		{
			get { return stateStyles; }
		}

		public InheritableBoolean DefaultItem
		{
			get { return defaultItem; }
			set { defaultItem = value; }
		}

		public InheritableBoolean IsEditableControl
		{
			get { return isEditableControl; }
			set { isEditableControl = value; }
		}

		public int HotImageIndex
		{
			get { return hotImageIndex; }
			set { hotImageIndex = value; }
		}

		public string Text
		{
			get
			{
				UICommand master = Master;
				return (text == null || text.Length == 0) && master != null ? master.Text : (text == null ? "" : text);
			}
			set { text = value; Changed(); }
		}

		public Image Image
		{
			get
			{
				UICommand master = Master;
				return image == null && master != null ? master.Image : image;
			}
			set { image = value; Changed(); }
		}

		public int ImageIndex
		{
			get
			{
				UICommand master = Master;
				return imageIndex < 0 && master != null ? master.ImageIndex : imageIndex;
			}
			set { imageIndex = value; Changed(); }
		}

		public int ControlWidth
		{
			get
			{
				UICommand master = Master;
				return controlWidth <= 0 && master != null ? master.ControlWidth : controlWidth;
			}
			set { controlWidth = value; }
		}

		public CommandType CommandType
		{
			get
			{
				UICommand master = Master;
				return !commandTypeSet && master != null ? master.CommandType : commandType;
			}
			set
			{
				commandType = value;
				commandTypeSet = true;
			}
		}

		public InheritableBoolean Checked
		{
			get { return Resolve(isChecked, Master == null ? InheritableBoolean.False : Master.Checked); }
			set { isChecked = value; Changed(); }
		}

		public InheritableBoolean Enabled
		{
			get { return Resolve(enabled, Master == null ? InheritableBoolean.True : Master.Enabled); }
			set { enabled = value; Changed(); }
		}

		public InheritableBoolean Visible
		{
			get { return Resolve(visible, Master == null ? InheritableBoolean.True : Master.Visible); }
			set { visible = value; Changed(); }
		}

		public Shortcut Shortcut
		{
			get
			{
				UICommand master = Master;
				return shortcut == Shortcut.None && master != null ? master.Shortcut : shortcut;
			}
			set { shortcut = value; Changed(); }
		}

		public string ToolTipText
		{
			get
			{
				UICommand master = Master;
				return (toolTipText == null || toolTipText.Length == 0) && master != null ? master.ToolTipText : toolTipText;
			}
			set { toolTipText = value; Changed(); }
		}

		public Control Control
		{
			get
			{
				UICommand master = Master;
				return control == null && master != null ? master.Control : control;
			}
			set { control = value; }
		}

		/// <summary>The bar, menu or manager whose command collection holds this command.</summary>
		internal object Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		/// <summary>The manager's command with the same key, for a command placed in a bar or menu.</summary>
		private UICommand Master
		{
			get
			{
				UICommandManager manager = FindManager();
				if (manager == null || owner == manager)
				{
					return null;
				}
				UICommand master = manager.Commands[key];
				return master == this ? null : master;
			}
		}

		#endregion

		#region Methods

		/// <summary>Opens the drop-down of the item that shows this command, if it has one.</summary>
		public void Expand()
		{
			ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
			if (dropDownItem != null)
			{
				dropDownItem.ShowDropDown();
			}
		}

		/// <summary>Raises the click events as if the user had clicked the command.</summary>
		public void InvokeOnClick()
		{
			PerformClick();
		}

		private static InheritableBoolean Resolve(InheritableBoolean own, InheritableBoolean inherited)
		{
			return own == InheritableBoolean.Default ? inherited : own;
		}

		/// <summary>The bar, menu or manager at the top of the chain of commands that holds this command.</summary>
		internal object RootOwner
		{
			get
			{
				UICommand parent = owner as UICommand;
				return parent != null ? parent.RootOwner : owner;
			}
		}

		internal UICommandManager FindManager()
		{
			if (owner is UICommand)
			{
				return ((UICommand)owner).FindManager();
			}
			if (owner is UICommandManager)
			{
				return (UICommandManager)owner;
			}
			if (owner is UIContextMenu)
			{
				return ((UIContextMenu)owner).CommandManager;
			}
			if (owner is UICommandBar)
			{
				return ((UICommandBar)owner).CommandManager;
			}
			return null;
		}

		internal void PerformClick()
		{
			UICommand master = Master;
			if (CommandType == CommandType.Checkbox)
			{
				InheritableBoolean toggled = Checked == InheritableBoolean.True ? InheritableBoolean.False : InheritableBoolean.True;
				if (master != null)
				{
					isChecked = InheritableBoolean.Default;
					master.Checked = toggled;
				}
				else
				{
					Checked = toggled;
				}
			}
			CommandEventArgs e = new CommandEventArgs(this);
			OnClick(e);
			UIContextMenu menu = RootOwner as UIContextMenu;
			if (menu != null)
			{
				menu.OnCommandClick(e);
			}
			UICommandManager manager = FindManager();
			if (manager != null)
			{
				if (master != null)
				{
					master.OnClick(e);
				}
				manager.OnCommandClick(e);
			}
		}

		protected virtual void OnClick(CommandEventArgs e)
		{
			if (Click != null)
			{
				Click(this, e);
			}
		}

		/// <summary>Shows a change on this command's item and on the items of the commands that follow it.</summary>
		private void Changed()
		{
			Update();
			UICommandManager manager = owner as UICommandManager;
			if (manager == null)
			{
				return;
			}
			foreach (UICommandBar bar in manager.CommandBars)
			{
				UICommand follower = bar.Commands[key];
				if (follower != null && follower != this)
				{
					follower.Update();
				}
			}
		}

		/// <summary>Builds the items again when the child commands change.</summary>
		internal void ChildrenChanged()
		{
			UICommandBar bar = RootOwner as UICommandBar;
			if (bar != null)
			{
				bar.RebuildItems();
			}
		}

		/// <summary>Builds the tool strip item that shows this command.</summary>
		internal ToolStripItem CreateItem(bool inMenu)
		{
			if (commands.Count > 0)
			{
				ToolStripDropDownItem popup = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
				foreach (UICommand child in commands)
				{
					popup.DropDownItems.Add(child.CreateItem(true));
				}
				popup.DropDownOpening += new EventHandler(popup_DropDownOpening);
				item = popup;
				item.Name = key;
				item.Tag = this;
				Update();
				return item;
			}
			Control shownControl = Control;
			switch (CommandType)
			{
				case CommandType.Separator:
				case CommandType.SeparatorItem:
					item = new ToolStripSeparator();
					break;
				case CommandType.Label:
					item = new ToolStripLabel();
					break;
				case CommandType.Control:
				case CommandType.ControlContainer:
					if (shownControl != null)
					{
						if (shownControl.Parent != null)
						{
							shownControl.Parent.Controls.Remove(shownControl);
						}
						if (ControlWidth > 0)
						{
							shownControl.Width = ControlWidth;
						}
						item = new ToolStripControlHost(shownControl);
					}
					else
					{
						item = new ToolStripLabel();
					}
					break;
				case CommandType.ControlPopup:
					ToolStripDropDownButton popupButton = new ToolStripDropDownButton();
					if (shownControl != null)
					{
						if (shownControl.Parent != null)
						{
							shownControl.Parent.Controls.Remove(shownControl);
						}
						popupButton.DropDownItems.Add(new ToolStripControlHost(shownControl));
					}
					item = popupButton;
					break;
				default:
					if (inMenu)
					{
						item = new ToolStripMenuItem();
					}
					else
					{
						item = new ToolStripButton();
					}
					item.Click += new EventHandler(item_Click);
					break;
			}
			item.Name = key;
			item.Tag = this;
			Update();
			return item;
		}

		private void item_Click(object sender, EventArgs e)
		{
			PerformClick();
		}

		private void popup_DropDownOpening(object sender, EventArgs e)
		{
			UICommandBar bar = RootOwner as UICommandBar;
			if (bar != null)
			{
				bar.OnCommandPopup(new CommandEventArgs(this));
			}
		}

		/// <summary>Shows the command's current state on its tool strip item.</summary>
		private void Update()
		{
			if (item == null)
			{
				return;
			}
			item.Visible = Visible != InheritableBoolean.False;
			if (item is ToolStripSeparator)
			{
				return;
			}
			item.Enabled = Enabled != InheritableBoolean.False;
			if (!(item is ToolStripControlHost))
			{
				string shownText = Text;
				item.Text = shownText;
				item.ToolTipText = ToolTipText;
				item.Image = Image;
				int shownImageIndex = ImageIndex;
				if (item.Image == null && shownImageIndex >= 0)
				{
					UICommandManager manager = FindManager();
					if (manager != null && manager.ImageList != null && shownImageIndex < manager.ImageList.Images.Count)
					{
						item.Image = manager.ImageList.Images[shownImageIndex];
					}
				}
				item.DisplayStyle = item.Image != null && shownText.Length > 0
					? ToolStripItemDisplayStyle.ImageAndText
					: (item.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text);
			}
			bool isOn = Checked == InheritableBoolean.True;
			ToolStripMenuItem menuItem = item as ToolStripMenuItem;
			if (menuItem != null)
			{
				menuItem.Checked = isOn;
				// Shown only: the code that owns the command handles its shortcut keys itself.
				Shortcut shownShortcut = Shortcut;
				menuItem.ShortcutKeyDisplayString = shownShortcut == Shortcut.None ? null : new KeysConverter().ConvertToString((Keys)shownShortcut);
			}
			ToolStripButton button = item as ToolStripButton;
			if (button != null)
			{
				button.Checked = isOn;
			}
		}

		#endregion
	}
}
