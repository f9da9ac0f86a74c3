/*
 * Keeps the library's categories keyed by Id. It also keeps a 16x16, 32-bit ImageList whose
 * entries follow the category order. Registering a category appends its icon and makes this
 * collection its owner. Unregistering removes the icon at the category's index and clears the
 * owner. FindCategory scans the categories to find the one whose thumbnails hold a given file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalmeLin.Framework.MediaLibraryService
{
	using ZalmeLin.Framework.EntityFlow;

	/// <summary>
	/// This is the collections of media categories in the media library
	/// </summary>
	public class MediaCategoryCollection:AbstractDictionaryEntityObject,IDisposable
	{

		private ImageList icons=new ImageList();

		public MediaCategoryCollection():base(typeof(MediaCategory),false)
		{
			icons.ColorDepth=System.Windows.Forms.ColorDepth.Depth32Bit;
			icons.ImageSize=new System.Drawing.Size(16,16);
		}

		~MediaCategoryCollection()
		{
			Dispose();
		}


		protected override object GetItemKey(object item)
		{
			return ((MediaCategory)item).Id;
		}

		protected override void  RegistryItem(object item)
		{
			base.RegistryItem(item);
			MediaCategory category=(MediaCategory)item;
			// The icon is appended, so icon positions match the order in which categories were
			// added.
			icons.Images.Add(category.Icon);
			// After this, category.Index and CollectionOwner resolve through this collection.
			category.SetCollectionOwner(this);
		}
        
		protected override void UnregistryItem(object item)
		{
			base.UnregistryItem(item);
			MediaCategory category=(MediaCategory)item;
			// The icon is removed at the category's position, so Icons stays aligned with the
			// remaining categories.
			icons.Images.RemoveAt(category.Index);
			category.SetCollectionOwner(null);
		}

		public ImageList Icons
		{
			get{return icons;}
		}

		public MediaCategory First
		{
			get
			{
				if (Count<=0) return null;
				else return (MediaCategory)InternalGetItem(0);
			}
		}

		public MediaCategory FindCategory(IMediaFile mediaFile)
		{
			foreach(MediaCategory cat in this)
			{
				// The first category, in enumeration order, with a thumbnail for this file wins. A
				// null file makes FindThumbnail return null everywhere, so the result is null.
				if (cat.FindThumbnail (mediaFile)!=null)
				{
					return cat;
				}
			}
			return null;
		}

		public int IndexOf(MediaCategory mediaCategory)
		{
			return InternalIndexOf(mediaCategory);
		}

		public void Add(MediaCategory category)
		{
			InternalAdd(category);
		}

		public bool Contains(string id)
		{
			return dictionary.Contains(id);
		}

		public MediaCategory this[string id]
		{
			get
			{
				MediaCategory cat=(MediaCategory)dictionary[id];
				// A missing id throws instead of returning null. Call Contains first to test.
				if (cat==null) throw new ArgumentOutOfRangeException("id",id,"Cateogory not found");
				return cat;
			}
		}
		public void Remove(MediaCategory category)
		{
			InternalRemove(category);
		}

		public void Dispose()
		{
			// Each category releases its thumbnail images before the collection is cleared and the
			// icon list is freed.
			foreach(MediaCategory cat in this)
			{
				cat.Dispose();
			}
			Clear();
			icons.Dispose();
			GC.SuppressFinalize(this);
		}

	}
}
