using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// Brand class.
	/// </summary>
	public class Brand  : EntityWithNameIdAndImages
	{
		private string thumbnailImageId;
		private int listPosition;
		private Size cashedImageSize = Size.Empty;
		
		public Brand()
		{
		}

        /// <summary>
        /// Gets or sets display thumbnail image id.
        /// </summary>
        /// <value>Thumbnail image resource id</value>
        public string ThumbnailImageId
        {
            get { return thumbnailImageId; }
            set
            {
                thumbnailImageId = value;
                cashedImageSize = Size.Empty;
            }
        }

        /// <summary>
        /// Gets thumbnail image size.
        /// </summary>
        public Size ThumbnailImageSize
        {
            get
            {
                if (cashedImageSize == Size.Empty)
                {
                    IImageModel image =
                        (IImageModel) MediaLibrary.SafeGetMediaModelByMediaUsage(typeof (IImageModel), ThumbnailImageId);
                    if (image != null)
                    {
                        cashedImageSize = image.Size;
                    }
                }
                return cashedImageSize;
            }
        }


        /// <summary>
        /// Gets thumbnail image width.
        /// </summary>
        public int ThumbnailImageWidth
        {
            get { return ThumbnailImageSize.Width; }
        }

        /// <summary>
        /// Gets thumbnail image height.
        /// </summary>
        public int ThumbnailImageHeight
        {
            get { return ThumbnailImageSize.Height; }
        }

		///	<summary>
		/// Gets or sets list Position.
		/// </summary>
		/// <value>Brand position in brand collection list.</value>>
		/// <remarks>List position is default Brand order within collection. Use this property to reorder Brand within 
		///	brand collection.</remarks>
		/// <seealso cref="BrandCollection"/>
		public int ListPosition
		{
			get
			{
				return listPosition;
			}
			set
			{
				listPosition = value;
			}
		}
        // ----------------------------------------------------------
        public override IList GetPkNames()
        {
            ArrayList _retvalArrayList = new ArrayList();
            _retvalArrayList.Add ("Id");
            
            return _retvalArrayList ;
        }
        //-----------------------------------------------------------

        /// <summary>
		/// Define default order for brand collection sorting
		/// </summary>
		protected override string GetForsedOrderColumnName()
		{
			return "ListPosition";
		}

        //---------------------------------------------------------
		public override bool IsUnique(string name)
		{
			return (name.ToLower() == "Name".ToLower() || base.IsUnique(name));
		}
		
        ///	<summary>
        /// Gets a place holder structure for not selected entity.
        /// </summary>
		public static Brand GetNotSelected()
		{
            Brand retval = new Brand();
			retval.Id = Int32.MinValue;
			retval.Name = ResourceMgr.GetRS(Assembly.GetAssembly(
				typeof (AbstractEntity)), "combobox_not_selected_item_text");
			return retval;
		}

        ////------------------------------------------------
        // Override this method in derived classes if you need
        // accumulate more that one MediaUsage Id.
        protected override void CollectAliveMediaUsages(MediaUsageIdCollection usageds)
        {
            base.CollectAliveMediaUsages(usageds);
            usageds.Add(ThumbnailImageId);
        }
    }
}
