/*
 * Carries the thumbnail an event refers to, fixed at construction.
 */
using System;


namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaThumbnailEventArgs : EventArgs
	{
		private MediaThumbnail thumbnail;

		public MediaThumbnailEventArgs(MediaThumbnail thumbnail)
		{
			this.thumbnail = thumbnail;
		}
		
		public MediaThumbnail Thumbnail
		{
			get {return thumbnail;}
		}
	}	
}
