/*
 * Holds one media library category: its name, id, icon and thumbnails. Each category is tied to
 * the library it was built for, which also owns its thumbnail collection. A
 * MediaCategoryCollection sets the category's owner when it registers the category. Index and
 * equality rely on that owner and on the id.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

namespace ZalmeLin.Framework.MediaLibraryService
{
	using ZalmeLin.Framework.EntityFlow;
	using ZalmeLin.Framework.Relations;

	/// <summary>
	/// Represents a category in the media library
	/// </summary>
	public class MediaCategory:EntityObject,IDisposable
	{
		#region Dependency properties
		private MediaCategoryCollection collectionOwner;
		#endregion

		private string name;
		private string id;
		private Image icon;
		private MediaCategoryThumbnailCollection thumbnails;
		private ImageList thumbnailImages;
		private IMediaLibrary mediaLibraryOwner;


		public MediaCategory(IMediaLibrary mediaLibraryOwner)
		{
			this.mediaLibraryOwner=mediaLibraryOwner;
			thumbnails=new MediaCategoryThumbnailCollection(mediaLibraryOwner,this);
		}

		~MediaCategory()
		{
			Dispose();
		}

		[IgnoreStoring]
		public Image Icon
		{
			get
			{
				return icon;
			}
			set
			{
				icon=value;
			}
		}

		public MediaCategoryCollection CollectionOwner
		{
			get {return collectionOwner;}
		}

		internal void SetCollectionOwner(MediaCategoryCollection collectionOwner)
		{
			this.collectionOwner=collectionOwner;
		}

		public string Name
		{
			get{return name;}
			set{name=value;}
		}

		public string Id
		{
			get{return id;}
			set{id=value;}
		}

		public MediaCategoryThumbnailCollection Thumbnails
		{
			get{return thumbnails;}
		}

		public int Index
		{
			// This works only after a MediaCategoryCollection has registered the category. Before
			// that, CollectionOwner is null.
			get {return CollectionOwner.IndexOf(this);}
		}

		public MediaThumbnail FindThumbnail(IMediaFile file)
		{
			if (file==null) return null;
			foreach(MediaThumbnail thumb in Thumbnails)
			{
				// Files are matched by reference, because == on an interface type compares
				// references. An equal but separate file object is not found.
				if (thumb.File==file)
				{
					return thumb;
				}
			}
			return null;
		}

		public override bool Equals(object obj)
		{
			// Two categories are equal when their ids match. The owning collection keys categories
			// by the same id.
			return id==((MediaCategory)obj).id;
		}

		public override int GetHashCode()
		{
			return id.GetHashCode ();
		}

		public void Reset()
		{
			if (thumbnailImages!=null)
			{
				thumbnailImages.Dispose();
				thumbnailImages=null;
			}
			// Empties the thumbnails. The collection object itself is kept, so Thumbnails never
			// returns null.
			thumbnails.Clear();
		}

		public void Dispose()
		{
			Reset();
			GC.SuppressFinalize(this);
		}
	}
}
