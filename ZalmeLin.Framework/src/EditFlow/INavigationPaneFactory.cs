/*
 * Declares a factory that builds a navigation pane for a given concrete Task.
 */
namespace ZalmeLin.Framework.EditFlow {
	public interface INavigationPaneFactory{
		INavigationPane Create(Task task);
	}
}
