/*
 * Renders one product category as XML for the CMS generator. The XML holds the category's title,
 * thumbnail id, id, description HTML, the entries of its path and its direct children. When no
 * category is assigned, a fixed placeholder tree is emitted instead, so the layout still has
 * something to show. The constructor creates one aggregated image block, and that same block is
 * reused for every child: its ImageId and PatternName are overwritten before each child's
 * DataToXml call. The view type is reported to the configuration as a layout index along with the
 * names "thumbnail" and "link".
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.Relations;

using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.ImageSection;

using ProductCategory = ZalmeLin.ProductManagement.Category;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.FlatCategorySection
{
    public class FlatCategoryContentBlock: ContentBlock
    {
        #region Fields
        private FlatCategoryView viewType = FlatCategoryView.Link;
        private ProductCategory category = null;
        private ImageContentBlock categoryImageBlock;

        /// <summary>
        /// Placeholder shape used when Category is null: a title, empty image-id and description,
        /// one path item and two sub categories, each with id -1.
        /// </summary>
        private static readonly string DefaultXmlString = @"<category-info>
		<title>Category</title>
		<image-id/>
		<description/>
		<path>
		<item title='Parent Category' id='-1'></item>
		</path>
		<items>
		<category title='Sub Category 1' id='-1'/>
		<category title='Sub Category 2' id='-1'/>
		</items>
		</category-info>
		";
        #endregion

        #region Constructors
        /// <summary>
        /// The single image block created here renders every child thumbnail in DataToXml, so its
        /// ImageId is left at the last child's value after generation.
        /// </summary>
        public FlatCategoryContentBlock()
        {
            categoryImageBlock = (ImageContentBlock)CreateAggregatedBlock(typeof(ImageContentBlock));
        }
        #endregion

        #region Override Properties

        #endregion

        #region Properties
        public FlatCategoryView ViewType
        {
            get { return viewType; }
            set { viewType = value; }
        }
        [IgnoreStoring]
        public ProductCategory Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// Parses DefaultXmlString into a new XmlDocument on every access, so each call hands out
        /// fresh nodes.
        /// </summary>
        private XmlElement DefaultXml
        {
            get 
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(DefaultXmlString);
                return doc.DocumentElement;
            }
        }
        #endregion

        #region Methods
        public override XmlElement DataToXml(ICmsGeneratorContext context)
        {
            XmlElement element = base.DataToXml(context);

            if (Category == null)
            {
                // The placeholder root's children are appended directly under the block element,
                // so the shape matches the populated branch except that no id element is written.
                XmlUtils.AppendNodes(element, DefaultXml.ChildNodes);
                return element;
            }

            XmlUtils.AppendTextElement(element, "title", Category.Name);
            XmlUtils.AppendTextElement(element, "image-id", Category.ThumbnailImageId);
            XmlUtils.AppendIntElement(element, "id", Category.Id);
            XmlUtils.AppendHtml(element, "description", Category.Description, context);
            XmlElement pathElem = XmlUtils.CreateElement(element, "path");
            
            foreach (ProductCategory pathItem in Category.Path)
            {
                // Any path entry with the category's own id is skipped, leaving only the other
                // entries as path items.
                if (pathItem.Id != Category.Id)
                {
                    XmlElement itemElem = XmlUtils.CreateElement(pathElem, "item");
                    XmlUtils.AddAttributes(itemElem, "title", pathItem.Name, "id", pathItem.Id.ToString());

                }
            }
            XmlElement itemsElem = XmlUtils.CreateElement(element, "items");
            
            foreach (ProductCategory subItem in Category.Children)
            {
                XmlElement subItemElem = XmlUtils.CreateElement(itemsElem, "category");
                XmlUtils.AddAttributes(subItemElem, "title", subItem.Name, "id", subItem.Id.ToString());
                // A null thumbnail id becomes an empty string; if the id is not a known media
                // usage, the image block's DataToXml returns null, and that null is what gets
                // passed to AppendElement.
                categoryImageBlock.ImageId = (subItem.ThumbnailImageId != null) ? subItem.ThumbnailImageId : string.Empty;
                // Reset on every child because the block is shared across iterations.
                categoryImageBlock.PatternName = "thumbnail-image";
                XmlUtils.AppendElement(subItemElem, categoryImageBlock.DataToXml(context));

            }
            return element;
                
        }

        protected override void CollectConfigurationParts(ContentBlockConfigurationParts parts)
        {
            base.CollectConfigurationParts(parts);
            // The view type is cast to int and passed with the two layout names.
            parts.AddLayout((int)ViewType, "thumbnail", "link");
        }
        #endregion
    }
}
