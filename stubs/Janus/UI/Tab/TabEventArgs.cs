// Stand-in for the tab events of Janus.Windows.UI.Tab (commercial library, not available).
using System;
using System.ComponentModel;

namespace Janus.Windows.UI.Tab
{
	public delegate void TabEventHandler(object sender, TabEventArgs e);

	public delegate void TabCancelEventHandler(object sender, TabCancelEventArgs e);

	public class TabEventArgs : EventArgs
	{
		private UITabPage page;

		public TabEventArgs(UITabPage page)
		{
			this.page = page;
		}

		public UITabPage Page
		{
			get { return page; }
		}
	}

	public class TabCancelEventArgs : CancelEventArgs
	{
		private UITabPage page;

		public TabCancelEventArgs(UITabPage page)
		{
			this.page = page;
		}

		public UITabPage Page
		{
			get { return page; }
		}
	}
}
