/*
 * Exposes the settings of the edited FeaturedProductListContentBlock as properties whose names
 * match those the editor page passes to BindMember. Each getter and setter passes straight through
 * to the block. The block is cast from ContentBlock on every access, so ContentBlock must hold a
 * FeaturedProductListContentBlock or the cast throws InvalidCastException. Setting
 * DisplayEmptyMessage also raises DisplayEmptyMessageChanged.
 */
using System;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.FeaturedProductListSection
{
	public class FeaturedProductListEditorController : ContentBlockEditorTask
	{
		#region Constructors

		public FeaturedProductListEditorController()
		{
		}

		#endregion

		#region Properties

		public FeaturedProductListContentBlock FeaturedProductListContentBlock => (FeaturedProductListContentBlock) ContentBlock;

		public ProductListViewType ViewType
		{
			get
			{
				return FeaturedProductListContentBlock.ViewType;
			}

			set
			{
				FeaturedProductListContentBlock.ViewType = value;
			}
		}

		public String FeaturedProductTitle
		{
			get
			{
				return FeaturedProductListContentBlock.FeaturedProductTitle;
			}

			set
			{
				FeaturedProductListContentBlock.FeaturedProductTitle = value;
			}
		}

		public String EmptyListMessage
		{
			get
			{
				return FeaturedProductListContentBlock.EmptyListMessage;
			}

			set
			{
				FeaturedProductListContentBlock.EmptyListMessage = value;
			}
		}

		public bool DisplayEmptyMessage
		{
			get
			{
				return FeaturedProductListContentBlock.DisplayEmptyMessage;
			}

			set
			{
				FeaturedProductListContentBlock.DisplayEmptyMessage = value;
			    // Raised after the block is updated, so handlers read the new value. It fires on
			    // every set, even when the value is unchanged.
			    DisplayEmptyMessageChanged?.Invoke(this, EventArgs.Empty);
            }
		}

		public bool ShowShortDescription
		{
			get
			{
				return FeaturedProductListContentBlock.ShowShortDescription;
			}

			set
			{
				FeaturedProductListContentBlock.ShowShortDescription = value;
			}
		}

		public bool ShowPrice
		{
			get
			{
				return FeaturedProductListContentBlock.ShowPrice;
			}

			set
			{
				FeaturedProductListContentBlock.ShowPrice = value;
			}
		}

		#endregion

		#region Event handler registration methods & events

        /// <summary>
        /// Raised only by the DisplayEmptyMessage setter.
        /// </summary>
        public event EventHandler DisplayEmptyMessageChanged;
		#endregion
	}
}
