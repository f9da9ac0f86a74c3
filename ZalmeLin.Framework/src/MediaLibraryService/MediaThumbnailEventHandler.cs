/*
 * Declares the handler delegate for media thumbnail events.
 */
namespace ZalmeLin.Framework.MediaLibraryService{
	public delegate void MediaThumbnailEventHandler(object sender, MediaThumbnailEventArgs e);
}
