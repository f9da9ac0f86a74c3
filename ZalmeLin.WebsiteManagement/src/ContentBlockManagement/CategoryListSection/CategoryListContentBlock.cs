/*
 * Content block that lists the catalogue's root categories, each with title, id, description and
 * thumbnail image. The constructor creates one aggregated ImageContentBlock, and every category
 * reuses it: its image id and pattern name are reset before each of its DataToXml calls. The
 * configuration reports the chosen layout, thumbnail or link, and a thumbnails-per-line value.
 */
using System.Xml;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CategoryListSection
{
    public class CategoryListContentBlock : ContentBlock
    {
      private ImageContentBlock categoryImageBlock;
      /// <summary>
      /// Defaults to Thumbnail. CollectConfigurationParts passes its integer value as the layout
      /// choice.
      /// </summary>
      private CategoryListView categoriesViewType = CategoryListView.Thumbnail;

        public CategoryListContentBlock()
        {
          this.categoryImageBlock = (ImageContentBlock) this.CreateAggregatedBlock(typeof(ImageContentBlock));
        }

        protected override void CollectConfigurationParts(ContentBlockConfigurationParts parts)
        {
          base.CollectConfigurationParts(parts);

          // The layout is given as the enum's integer value alongside the names "thumbnail" and
          // "link".
          parts.AddLayout((int) CategoriesViewType, new string[] { "thumbnail", "link" });
        }

        protected override void CollectConfigurationData(ContentBlockConfigurationData data)
        {
          base.CollectConfigurationData(data);

          data.Add("simple-thumbnails-per-line", SimpleThumbnailsPerLine.ToString());
        }

        public CategoryListView CategoriesViewType
        {
          get
          {
            return categoriesViewType;
          }
          set
          {
            categoriesViewType = value;
          }
        }

        public override XmlElement DataToXml(ICmsGeneratorContext context)
        {
          XmlElement root = base.DataToXml(context);

          XmlElement items = XmlUtils.CreateElement(root, "items");

          // Only root categories are written; subcategories do not appear in the output.
          CategoryCollection roots = Catalogue.ActiveInstance.Categories.GetRoot();
          foreach (Category category in roots)
          {
            // [root]
            // write each category in the root collection
            XmlElement item = XmlUtils.CreateElement(items, "item");
            // The array alternates attribute names and values: "title" with the category name,
            // then "id" with its id.
            XmlUtils.AddAttributes(item, new string[] { "title", category.Name, "id", category.Id.ToString() });
            XmlUtils.AppendTextElement(item, "description", category.Description);

            // [thumbnail-image]
            // resolve image dependency
            categoryImageBlock.ImageId = category.ThumbnailImageId != null ? category.ThumbnailImageId : string.Empty;
            // Both settings are rewritten on every pass because all categories share one image
            // block. A null thumbnail id becomes an empty string so the previous category's id is
            // not reused.
            categoryImageBlock.PatternName = "thumbnail-image";

            // append resolved data
            XmlUtils.AppendElement(item, categoryImageBlock.DataToXml(context));
          }
          return root;
        }
    }
}
