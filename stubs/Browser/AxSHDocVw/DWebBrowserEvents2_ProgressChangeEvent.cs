/*
 * Stand-in for the ActiveX wrapper of Internet Explorer's browser control (namespace AxSHDocVw):
 * the event of the loading progress, with the handler delegate.
 */
namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_ProgressChangeEventHandler(object sender, DWebBrowserEvents2_ProgressChangeEvent e);

	public class DWebBrowserEvents2_ProgressChangeEvent
	{
		public int progress;
		public int progressMax;

		public DWebBrowserEvents2_ProgressChangeEvent(int progress, int progressMax)
		{
			this.progress = progress;
			this.progressMax = progressMax;
		}
	}
}
