// Stand-in for the command event of Janus.Windows.UI.CommandBars (commercial library, not available).
using System;

namespace Janus.Windows.UI.CommandBars
{
	public delegate void CommandEventHandler(object sender, CommandEventArgs e);

	public class CommandEventArgs : EventArgs
	{
		private UICommand command;

		public CommandEventArgs(UICommand command)
		{
			this.command = command;
		}

		public UICommand Command
		{
			get { return command; }
		}
	}
}
