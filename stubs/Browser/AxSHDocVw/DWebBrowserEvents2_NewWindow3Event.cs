/*
 * Stand-in for the ActiveX wrapper of Internet Explorer's browser control (namespace AxSHDocVw):
 * the event when a link asks for a new window, with the handler delegate; cancel stops it.
 */
namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_NewWindow3EventHandler(object sender, DWebBrowserEvents2_NewWindow3Event e);

	public class DWebBrowserEvents2_NewWindow3Event
	{
		public object ppDisp;
		public bool cancel;
		public uint dwFlags;
		public string bstrUrlContext;
		public string bstrUrl;

		public DWebBrowserEvents2_NewWindow3Event(object ppDisp, bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
		{
			this.ppDisp = ppDisp;
			this.cancel = cancel;
			this.dwFlags = dwFlags;
			this.bstrUrlContext = bstrUrlContext;
			this.bstrUrl = bstrUrl;
		}
	}
}
