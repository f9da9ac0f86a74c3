using System;

namespace ZalmeLin.Framework.MediaLibraryService
{
	/// <summary>
	/// The thumbnails of one media category; an added thumbnail belongs to the category.
	/// </summary>
	public class MediaCategoryThumbnailCollection : MediaThumbnailCollection
	{
		private MediaCategory categoryOwner;

		public MediaCategoryThumbnailCollection(IMediaLibrary mediaLibraryOwner, MediaCategory categoryOwner) : base(mediaLibraryOwner)
		{
			this.categoryOwner = categoryOwner;
		}

		public MediaCategory CategoryOwner
		{
			get { return categoryOwner; }
		}

		public override int Add(MediaThumbnail thumbnail)
		{
			thumbnail.SetMediaCategory(categoryOwner);
			return base.Add(thumbnail);
		}
	}
}
