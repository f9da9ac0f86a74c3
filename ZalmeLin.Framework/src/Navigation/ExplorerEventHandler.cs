/*
 * Declares the delegate for explorer navigation events.
 */
namespace ZalmeLin.Framework.Navigation{
	public delegate void ExplorerEventHandler(object sender, ExplorerEventArgs e);
}
