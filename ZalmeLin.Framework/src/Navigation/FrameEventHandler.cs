/*
 * Declares the delegate for frame inner page change events.
 */
namespace ZalmeLin.Framework.Navigation{
	public delegate void FrameEventHandler(object sender, FrameEventArgs e);
}
