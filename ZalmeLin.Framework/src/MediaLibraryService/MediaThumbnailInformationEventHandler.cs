/*
 * Declares the callback delegate for thumbnail information, used when thumbnails are updated.
 */
namespace ZalmeLin.Framework.MediaLibraryService {
	public delegate void MediaThumbnailInformationEventHandler(object sender, MediaThumbnailInformationEventArgs e);
}
