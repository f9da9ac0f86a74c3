/*
 * Declares a frame that navigates to a page, optionally in a subframe path, finds frames by path
 * and reports the active frame.
 */
namespace ZalmeLin.Framework.Navigation{
	public interface IExplorer : IFrame{
		bool Navigate(IPage page);
		bool Navigate(IPage page, string subframePath);

		IFrame GetFrame(string framePath);

		IFrame ActiveFrame{get;}

		event ExplorerEventHandler BeforeNavigate;
		event ExplorerEventHandler AfterNavigate;
	}
}
