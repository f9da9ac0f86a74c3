/*
 * Stand-in for the ActiveX wrapper of Internet Explorer's browser control (namespace AxSHDocVw):
 * the event when a browser command is enabled or disabled, with the handler delegate.
 */
namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_CommandStateChangeEventHandler(object sender, DWebBrowserEvents2_CommandStateChangeEvent e);

	public class DWebBrowserEvents2_CommandStateChangeEvent
	{
		public int command;
		public bool enable;

		public DWebBrowserEvents2_CommandStateChangeEvent(int command, bool enable)
		{
			this.command = command;
			this.enable = enable;
		}
	}
}
