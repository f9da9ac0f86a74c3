// Stand-in for the popup menu settings of Janus.Windows.UI.CommandBars (commercial library, not
// available): visual settings the designer code stores.
using System;

namespace Janus.Windows.UI.CommandBars
{
	public class PopupSettings
	{
		private readonly FormatStyle imageAreaFormatStyle = new FormatStyle();

		public FormatStyle ImageAreaFormatStyle
		{
			get { return imageAreaFormatStyle; }
		}

		private readonly FormatStyle sidebarFormatStyle = new FormatStyle();

		public FormatStyle SidebarFormatStyle
		{
			get { return sidebarFormatStyle; }
		}

		private readonly StateStyles stateStyles = new StateStyles();

		public StateStyles StateStyles
		{
			get { return stateStyles; }
		}
	}
}
