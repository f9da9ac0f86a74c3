/*
 * Stand-in for Internet Explorer's application object (namespace SHDocVw). The program uses it to
 * show a page or a mailto: link outside itself. Navigate2 raises BeforeNavigate and, unless it is
 * cancelled, hands the address to the desktop's own handler (the default browser or mail
 * program). The window it would open is never closed by the stand-in, so Quit is not raised.
 */
using System;
using System.Diagnostics;

namespace SHDocVw
{
	public class InternetExplorerClass
	{
		private bool visible;

		public event DWebBrowserEvents_BeforeNavigateEventHandler BeforeNavigate;
		public event DWebBrowserEvents_QuitEventHandler DWebBrowserEvents_Event_Quit;

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			bool cancel = false;
			if (BeforeNavigate != null)
			{
				BeforeNavigate(Convert.ToString(URL), Flags == null ? 0 : Convert.ToInt32(Flags), Convert.ToString(TargetFrameName), ref PostData, Convert.ToString(Headers), ref cancel);
			}
			if (cancel)
			{
				return;
			}
			try
			{
				Process.Start(Convert.ToString(URL));
			}
			catch (Exception e)
			{
				// No desktop handler for the address on this machine.
				Trace.WriteLine("Cannot open " + URL + ": " + e.Message);
			}
		}
	}
}
