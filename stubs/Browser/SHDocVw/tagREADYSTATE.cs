/*
 * Stand-in for Internet Explorer's browser control types (namespace SHDocVw): the ready states of
 * a page, as AxSHDocVw.AxWebBrowser.ReadyState reports them.
 */
namespace SHDocVw
{
	public enum tagREADYSTATE
	{
		READYSTATE_UNINITIALIZED = 0,
		READYSTATE_LOADING = 1,
		READYSTATE_LOADED = 2,
		READYSTATE_INTERACTIVE = 3,
		READYSTATE_COMPLETE = 4
	}
}
