/*
 * Gives the editor the settings of a special-offers content block as properties, each reading and
 * writing the block obtained by casting the task's ContentBlock. The setters for ViewType,
 * ShowNormalPriceForSpecialOffers and DisplayEmptyMessage store the value and then raise a change
 * event so dependent controls can refresh. The other setters only pass the value through.
 * EnableThumbnailSettings is derived from the view type rather than stored, so its change event is
 * raised from the ViewType setter. Several property names match members that the product-list
 * editor page binds to by name.
 */
using System;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ProductListSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.SpecialOffersSection
{
	/// <summary>
	/// Summary description for SpecialOffersContentBlockEditorController.
	/// </summary>
	public class SpecialOffersContentBlockEditorController : ContentBlockEditorTask
	{
		public SpecialOffersContentBlockEditorController()
		{
		}

		/// <summary>
		/// The cast throws when the task's block is not a SpecialOffersContentBlock; every property
		/// below goes through it.
		/// </summary>
		public SpecialOffersContentBlock SpecialOffersContentBlock { get { return (SpecialOffersContentBlock)ContentBlock; } }

		public ProductListViewType ViewType
		{
			get { return SpecialOffersContentBlock.ViewType; }
			set
			{
				// The value is stored before the event is raised, so handlers reading
				// EnableThumbnailSettings see the new view type; the event fires even if the value
				// did not change.
				SpecialOffersContentBlock.ViewType = value;
				if (EnableThumbnailSettingsChanged != null)
					EnableThumbnailSettingsChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler DisplayEmptyMessageChanged;
		public event EventHandler ShowNormalPriceForSpecialOffersChanged;
		public event EventHandler EnableThumbnailSettingsChanged;

		public bool EnableThumbnailSettings
		{
			// True only in thumbnail view; table view gives false.
			get { return SpecialOffersContentBlock.ViewType == ProductListViewType.Thumbnail; }
		}

		public bool ShowNormalPriceForSpecialOffers
		{
			get { return SpecialOffersContentBlock.ShowNormalPriceForSpecialOffers;	}
			set
			{
				// Stored first, then the event is raised so listeners read the updated value.
				SpecialOffersContentBlock.ShowNormalPriceForSpecialOffers = value;
				if (ShowNormalPriceForSpecialOffersChanged != null)
					ShowNormalPriceForSpecialOffersChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// This and the following string and flag properties are plain pass-throughs that raise no
		/// event.
		/// </summary>
		public string TextBeforeSpecialOfferNormalPrice
		{
			get { return SpecialOffersContentBlock.TextBeforeSpecialOfferNormalPrice; }
			set { SpecialOffersContentBlock.TextBeforeSpecialOfferNormalPrice = value; }
		}

		public string TextBeforeSpecialOfferDiscountedPrice
		{
			get { return SpecialOffersContentBlock.TextBeforeSpecialOfferDiscountedPrice; }
			set { SpecialOffersContentBlock.TextBeforeSpecialOfferDiscountedPrice = value; }
		}

		public string SpecialOfferTitle
		{
			get { return SpecialOffersContentBlock.SpecialOfferTitle; }
			set { SpecialOffersContentBlock.SpecialOfferTitle = value; }
		}

		public string EmptyListMessage
		{
			get { return SpecialOffersContentBlock.EmptyListMessage; }
			set { SpecialOffersContentBlock.EmptyListMessage = value; }
		}
		public bool DisplayEmptyMessage
		{
			get { return SpecialOffersContentBlock.DisplayEmptyMessage; }
			set
			{
				// Handlers run after the block is updated, so they can read the new flag, for
				// example to enable or disable the message box.
				SpecialOffersContentBlock.DisplayEmptyMessage = value;
				if (DisplayEmptyMessageChanged != null)
					DisplayEmptyMessageChanged(this, EventArgs.Empty);
			}
		}

		public bool ShowShortDescription
		{
			get { return SpecialOffersContentBlock.ShowShortDescription;	}
			set { SpecialOffersContentBlock.ShowShortDescription = value; }
		}

		public bool ShowPrice
		{
			get { return SpecialOffersContentBlock.ShowPrice;	}
			set { SpecialOffersContentBlock.ShowPrice = value; }
		}
	}
}
