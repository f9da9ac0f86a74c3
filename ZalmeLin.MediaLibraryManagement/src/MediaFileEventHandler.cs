/*
 * Signature of handlers for events that carry a MediaFileEventArgs.
 */
namespace ZalmeLin.MediaLibraryManagement
{
	public delegate void MediaFileEventHandler(object sender, MediaFileEventArgs e);
}
