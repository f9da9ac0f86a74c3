/*
 * Declares thumbnail creation for one media file, and updating of a thumbnail collection that
 * reports through a callback; ThumbnailSize gives the size.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IThumbnailFactory{
		Size ThumbnailSize {get;}

		Image CreateThumbnail(IMediaFile mediaFile);

		void BeginUpdatingThumbnails(MediaThumbnailCollection thumbnails, MediaThumbnailInformationEventHandler thumbnailInformationCallback);
	}
}
