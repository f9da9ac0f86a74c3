/*
 * Lists the catalogue's brands, as thumbnails or as links (ViewType); the top level menu
 * aggregates one. Written like the category list section.
 */
using System.Xml;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.BrandsSection
{
	public class BrandsContentBlock : ContentBlock
	{
		/// <summary>
		/// A single image block is reused for all brands: DataToXml overwrites its ImageId and
		/// PatternName before each brand is written.
		/// </summary>
		private ImageContentBlock brandImageBlock;
		private BrandsListViewType viewType = BrandsListViewType.Thumbnail;

		public BrandsContentBlock()
		{
			this.brandImageBlock = (ImageContentBlock)this.CreateAggregatedBlock(typeof(ImageContentBlock));
		}

		public BrandsListViewType ViewType
		{
			get { return viewType; }
			set { viewType = value; }
		}

		protected override void CollectConfigurationParts(ContentBlockConfigurationParts parts)
		{
			base.CollectConfigurationParts(parts);
			parts.AddLayout((int)ViewType, "thumbnail", "link");
		}

		public override XmlElement DataToXml(ICmsGeneratorContext context)
		{
			XmlElement root = base.DataToXml(context);
			XmlElement items = XmlUtils.CreateElement(root, "items");
			// Brands come out in the catalogue's order, each as an item with title and id
			// attributes followed by its thumbnail's image element.
			foreach (Brand brand in Catalogue.ActiveInstance.AllBrands)
			{
				XmlElement item = XmlUtils.CreateElement(items, "item");
				XmlUtils.AddAttributes(item, "title", brand.Name, "id", brand.Id.ToString());
				// A brand without a thumbnail id gets an empty string rather than null.
				brandImageBlock.ImageId = brand.ThumbnailImageId != null ? brand.ThumbnailImageId : string.Empty;
				brandImageBlock.PatternName = "thumbnail-image";
				XmlUtils.AppendElement(item, brandImageBlock.DataToXml(context));
			}
			return root;
		}
	}
}
