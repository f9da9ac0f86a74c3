/*
 * Represents the thumbnail entry for one media file inside a category; its name and image come
 * from the file, which must be set before they are read. Two thumbnails are equal when they refer
 * to the same file object, and the hash code follows the file so that hashed lookups agree with
 * Equals.
 */
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using System.Drawing;

namespace  ZalmeLin.Framework.MediaLibraryService
{
	public class MediaThumbnail : EntityObject
	{

		
		private MediaCategory categoryOwner;
		private IMediaFile file;
		
		public MediaThumbnail() 
		{
		}


		public MediaCategory CategoryOwner
		{
			get
			{
				return categoryOwner;
			}
		}


		internal void SetMediaCategory(MediaCategory categoryOwner)
		{
			this.categoryOwner = categoryOwner;
		}


		public Image CreateImage()
		{
			return file.CreateThumbnail();
		}


		public string Name
		{
			get { return file.Name; }
		}


		public IMediaFile File
		{
			get { return file; }
			set { file = value; }
		}


		public override bool Equals(object obj)
		{
			return file == ((MediaThumbnail)obj).file;
		}

		public override int GetHashCode()
		{
			return file.GetHashCode();
		}

		/// <summary>
		/// Display position, marked IgnoreStoring unlike the other members.
		/// </summary>
		int imageIndex = 0;
		[IgnoreStoring]
		public int ImageIndex
		{
			get {return imageIndex;}
			set {imageIndex = value;}
		}
		
	}
}
