/*
 * Carries a thumbnail together with an image for it, both fixed at construction and exposed
 * read-only.
 */
using System;
using System.Drawing;

namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaThumbnailInformationEventArgs : EventArgs
	{
		private MediaThumbnail thumbnail;
		private Image image;
		
		public MediaThumbnailInformationEventArgs(MediaThumbnail thumbnail, Image image)
		{
			this.thumbnail = thumbnail;
			this.image = image;
		}

		public MediaThumbnail Thumbnail
		{
			get {return thumbnail;}
		}
		public Image Image
		{
			get {return image;}
		}
	}
}
