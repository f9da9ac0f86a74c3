/*
 * Exposes a product list content block's settings to the editor as plain properties, each
 * forwarding to the block cast from the inherited ContentBlock. Beyond forwarding,
 * IsListWithPaging tests the pattern name, and the DisplayEmptyMessage setter raises
 * DisplayEmptyMessageChanged after storing the value.
 */
using System;

using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection
{
	public class ProductListContentBlockEditorController : ContentBlockEditorTask
	{
        /// <summary>
        /// Raised on every DisplayEmptyMessage assignment, even when the value is unchanged. The
        /// sender is this controller and the args are empty.
        /// </summary>
        public event EventHandler DisplayEmptyMessageChanged;

        #region Constructors

	    public ProductListContentBlockEditorController()
		{
		}
        
	    #endregion

        #region Properties

        /// <summary>
        /// Casts on each access. If ContentBlock is some other type, the cast throws
        /// InvalidCastException. If it is null, every forwarding property throws
        /// NullReferenceException.
        /// </summary>
        public ProductListContentBlock ProductListContentBlock
        {
            get
            {
                return (ProductListContentBlock) ContentBlock;
            }
        }

        public ProductListViewType ViewType
        {
            get
            {
                return ProductListContentBlock.ViewType;
            }
            set
            {
                ProductListContentBlock.ViewType = value;
            }
        }

	    public int ProductsPerPage 
	    {
	        get
	        {
                return ProductListContentBlock.ProductsPerPage;
	        }
	        set
	        {
                ProductListContentBlock.ProductsPerPage = value;
	        }
	    }
        
        public bool IsListWithPaging
        {
            get
            {
                // Exact, case-sensitive match against three pattern names. For example,
                // "product-list-category" gives true, while "Product-List-Category" or any other
                // name gives false.
                return ProductListContentBlock.PatternName == "product-list-category" ||
                       ProductListContentBlock.PatternName == "product-list-search-results" ||
                       ProductListContentBlock.PatternName == "product-list-brand-products";
            }
        }

        public string EmptyListMessage
	    {
	        get
	        {
	            return ProductListContentBlock.EmptyListMessage;
	        }
	        set
	        {
	            ProductListContentBlock.EmptyListMessage = value;
	        }
	    }

        public bool DisplayEmptyMessage
        {
            get
            {
                return ProductListContentBlock.DisplayEmptyMessage;
            }
            set
            {
                ProductListContentBlock.DisplayEmptyMessage = value;
                // The block is updated before subscribers run, so a handler that reads
                // DisplayEmptyMessage sees the new value. The null check skips raising the event
                // when there are no subscribers.
                if(DisplayEmptyMessageChanged != null)
                {
                    DisplayEmptyMessageChanged(this, EventArgs.Empty);    
                }
            }
        }

        public bool ShowShortDescription
	    {
	        get
	        {
	            return ProductListContentBlock.ShowShortDescription;
	        }
	        set
	        {
	            ProductListContentBlock.ShowShortDescription = value;
	        }
	    }

        public bool ShowPrice
	    {
	        get
	        {
	            return ProductListContentBlock.ShowPrice;
	        }
	        set
	        {
	            ProductListContentBlock.ShowPrice = value;
	        }
	    }

        #endregion

	}
}
