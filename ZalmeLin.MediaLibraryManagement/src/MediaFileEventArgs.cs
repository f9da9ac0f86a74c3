/*
 * Carries the media file that a FileAdded or FileRemoved event reports to its handlers.
 */
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement
{
	public class MediaFileEventArgs
	{
		public MediaFileEventArgs(IMediaFile mediaFile)
		{
			this.mediaFile = mediaFile;
		}

		private IMediaFile mediaFile;

		public IMediaFile MediaFile
		{
			get { return mediaFile; }
		}
	}
}
