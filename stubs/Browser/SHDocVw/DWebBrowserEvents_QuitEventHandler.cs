/*
 * Stand-in for Internet Explorer's browser control types (namespace SHDocVw): the handler of
 * InternetExplorerClass.DWebBrowserEvents_Event_Quit.
 */
namespace SHDocVw
{
	public delegate void DWebBrowserEvents_QuitEventHandler(ref bool Cancel);
}
