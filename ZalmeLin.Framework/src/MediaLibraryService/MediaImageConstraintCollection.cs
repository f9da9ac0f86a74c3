/*
 * Maps each media size type to the largest dimension an image of that type may have, shared
 * through a lazily created single instance. The defaults are 2048 for Default, 300 for FullSize
 * and 70 for Thumbnail.
 */
using ZalmeLin.Framework.EditFlow.Descriptions;
using System.Collections;

namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaImageConstraintCollection
	{
		public static readonly int MaxDimension = 2048;
		
		private static MediaImageConstraintCollection singletonInstance;
		public static MediaImageConstraintCollection Instance 
		{
			get 
			{
				if (singletonInstance == null) 
				{
					singletonInstance = new MediaImageConstraintCollection();
				}
				return singletonInstance;
			}
		}
		
		Hashtable items = new Hashtable();

		public MediaImageConstraintCollection()
		{
			items[MediaSizeType.Default] = new MediaSizeConstraint(MaxDimension);
			items[MediaSizeType.FullSize] = new MediaSizeConstraint(300);
			items[MediaSizeType.Thumbnail] = new MediaSizeConstraint(70);
		}

		public MediaSizeConstraint this[MediaSizeType mediaSizeType] 
		{
			get 
			{
				// A size type without an entry returns null rather than throwing.
				if (!items.Contains(mediaSizeType)) 
				{
					return null;
				}
				return (MediaSizeConstraint)items[mediaSizeType];
			}
		}

		/// <summary>
		/// Replaces the constraint objects instead of changing them, so a constraint fetched
		/// earlier keeps its old limit; Default is not affected.
		/// </summary>
		public void UpdateConstraints(int thumbnailImageSize, int fullImageSize)
		{
			items[MediaSizeType.Thumbnail] = new MediaSizeConstraint(thumbnailImageSize);
			items[MediaSizeType.FullSize] = new MediaSizeConstraint(fullImageSize);
		}
	}
}
