using System;
using Janus.Windows.UI.CommandBars;
using ZalmeLin.Framework.EditFlow;
using ZalmeLin.Framework.EditFlow.Descriptions.NavigationItems;
using ZalmeLin.Framework.EditFlow.Descriptions.NavigationPanes;

namespace ZalmeLin.LogicManagement
{
	/// <summary>
	/// A navigation pane shown in a Janus command bar: ZalmeLinPart installs a task's "MenuBar" and
	/// "ToolBar" panes into its menu bar and tool bar. Each navigation item becomes a command of the
	/// bar (a group becomes a menu, its items the menu's commands); clicking a command navigates its item.
	/// </summary>
	public class CommandBarNavigationPane : AbstractNavigationPane
	{
		public UICommandBar TargetCommandBar
		{
			get { return (UICommandBar)this.TargetUi; }
		}

		protected override void BeginInstall()
		{
			base.BeginInstall();
			this.TargetCommandBar.Commands.Clear();
		}

		protected override object CreateItemUi(INavigationItem item)
		{
			UICommand command = new UICommand(item.Key);
			command.Text = item.Text;
			command.ToolTipText = item.ToolTipText;
			command.ImageIndex = item.ImageIndex;
			if (item is SeparatorNavigationItem)
			{
				command.CommandType = CommandType.Separator;
			}
			else if (!(item is INavigationGroupItem))
			{
				command.Click += new CommandEventHandler(command_Click);
			}
			UICommand parentCommand = item.Parent == null ? null : this.GetItemUi(item.Parent.Key) as UICommand;
			if (parentCommand != null)
			{
				parentCommand.Commands.AddRange(new UICommand[] { command });
			}
			else
			{
				this.TargetCommandBar.Commands.AddRange(new UICommand[] { command });
			}
			return command;
		}

		protected override void UnInstalling()
		{
			UnHookCommands(this.TargetCommandBar.Commands);
			this.TargetCommandBar.Commands.Clear();
			base.UnInstalling();
		}

		private void UnHookCommands(UICommandCollection commands)
		{
			foreach (UICommand command in commands)
			{
				command.Click -= new CommandEventHandler(command_Click);
				UnHookCommands(command.Commands);
			}
		}

		private void command_Click(object sender, CommandEventArgs e)
		{
			this.DispatchNavigation(e.Command.Key);
		}
	}
}
