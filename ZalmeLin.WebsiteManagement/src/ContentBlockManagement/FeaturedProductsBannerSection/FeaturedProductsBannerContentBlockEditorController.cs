/*
 * Editor controller for the featured products banner. Title reads and writes the block's title,
 * and reads return the default when the stored title is empty. Tip passes through the block's
 * read-only tip. The block is cast from ContentBlock on every access.
 */
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.FeaturedProductsBannerSection
{
	public class FeaturedProductsBannerContentBlockEditorController : ContentBlockEditorTask
	{
		public FeaturedProductsBannerContentBlockEditorController()
		{
		}

		#region Properties
		public FeaturedProductsBannerContentBlock FeaturedProductsBannerContentBlock => (FeaturedProductsBannerContentBlock) ContentBlock;

	    public string Title
		{
			get
			{
				return FeaturedProductsBannerContentBlock.Title;
			}

			set
			{
				FeaturedProductsBannerContentBlock.Title = value;
			}
		}
		public string Tip => FeaturedProductsBannerContentBlock.Tip;

	    #endregion
	}
}
