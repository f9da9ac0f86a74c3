/*
 * Stand-in for Internet Explorer's browser control types (namespace SHDocVw): the handler of
 * InternetExplorerClass.BeforeNavigate; setting Cancel stops the navigation.
 */
namespace SHDocVw
{
	public delegate void DWebBrowserEvents_BeforeNavigateEventHandler(string URL, int Flags, string TargetFrameName, ref object PostData, string Headers, ref bool Cancel);
}
