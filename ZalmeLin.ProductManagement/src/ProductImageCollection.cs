/*
 * Holds the image rows of one product and picks them out by role. Rows are read by ProductId, the
 * finders skip rows marked Deleted, and SortedItems puts them in display order. When the parent
 * product changes, every row is replaced by a fresh copy bound to that product's Id.
 */
namespace ZalmeLin.ProductManagement
{
using System;
using ZalmeLin.Framework;
using System.Collections;
    
public class ProductImageCollection : AbstractDbObjectEntity {
    
    private static NLog.Logger Logger = ZalmeLin.Framework.CommonUtils.LogUtils.GetDisabledLoggerFor(typeof(ProductImageCollection));

	/// <summary>
	/// Assembly-qualified name of ProductImage, the type this collection's rows are made of.
	/// </summary>
	private static readonly string ROW_CLASS_NAME = "ZalmeLin.ProductManagement.ProductImage, ZalmeLin.ProductManagement, Version=1.0.1997.24705, Culture=neutral, PublicKeyToken=null";
    
    protected override string RowClassName {
		get {
            return ROW_CLASS_NAME;
        }
	}
    
    protected override string GetDefaultSelectQuery() {
		return base.GetDefaultSelectQuery() + " WHERE ProductId = :Id";
	}
     
    // Thumbnail
    public ProductImage ThumbnailImage
        {
        get
        {
            
            return FindImageByImageSizeType (ProductImage.ImageSizeType.Thumbnail);
        }
        }
        
    // FullSizeImage
    public ProductImage FullSizeImage
    {
        get
        {
            return FindImageByImageSizeType (ProductImage.ImageSizeType.FullImageSize);
        }

    }

    // AdditionalImages
    public ArrayList AdditionalImages
    {
        get
        {
            return FindAdditionalImages (ProductImage.ImageSizeType.Additional);
        }
    }
        
        /// <summary>
        /// Returns the first non-deleted row of the given role in row order, or null; a second
        /// thumbnail, for example, is never returned.
        /// </summary>
        protected ProductImage FindImageByImageSizeType (ProductImage.ImageSizeType sizeType)
        {
            
           // шукаємо у всіх не вилучених
            Logger.Debug("FindImageByImageSizeType in rows, count {0}", rows.Count);
            foreach (ProductImage image in rows) 
            {
                if (image.TypeImage == sizeType && image.Status != EntityStatus.Deleted)
                {
                    Logger.Debug("Have found image, id {0}", image.ProductId);
                    return image;
                }
            }
            return null;
              
            
        }
        
         /// <summary>
         /// Filters by the given role, whatever it is, and returns an empty list rather than null
         /// when nothing matches.
         /// </summary>
         protected ArrayList FindAdditionalImages(ProductImage.ImageSizeType sizeType)
        {
            // шукаємо у всіх не вилучених
            ArrayList result = new ArrayList();
            foreach (ProductImage image in rows) 
            {
                if (image.TypeImage == sizeType && image.Status != EntityStatus.Deleted)
                {
                    result.Add(image);
                }
            }
            return result;
        }
      
        
        /// <summary>
        /// Each row is swapped at the same index for a new inserted row carrying the old row's
        /// values and the parent's current Id, so three images under the old product become three
        /// new rows under the new one, in the same order.
        /// </summary>
        protected override void AfterParentEntityChanged() {
            for (int i = 0; i < rows.Count; i++) {
                ProductImage image = (ProductImage) rows[i];
                ProductImage image1 = new ProductImage();
                image1.Insert();
                image.CopyToWoSequences(image1);
                 Product parent = (Product)(ParentEntity);
                image1.ProductId = ((Product)ParentEntity).Id;
                rows[i] = image1;
            }
        }
        
        /// <summary>
        /// Thumbnail first, then full size, then the additional images; the first two entries are
        /// null when that role is missing, so the list always has at least two items.
        /// </summary>
        public IEnumerable SortedItems
        {
            get {
            ArrayList a = new ArrayList();
            a.Add(ThumbnailImage);
            a.Add(FullSizeImage);
            foreach (ProductImage image in AdditionalImages)
            {
                a.Add(image);
            }
            return a;
            }
        }

}
}
