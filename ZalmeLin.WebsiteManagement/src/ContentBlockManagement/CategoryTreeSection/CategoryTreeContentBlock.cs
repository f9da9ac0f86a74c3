/*
 * Renders the active catalogue's category hierarchy as XML for CMS generation. DataToXml adds a
 * title and an items element, then calls GenerateCategoryTree for each root category.
 * GenerateCategoryTree recurses and builds a category element with image attributes, the level,
 * the HTML description and a nested items list for the children. The recursion depth is capped by
 * maxDepth.
 */
using System;
using System.Xml;

using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;

using ZalmeLin.ProductManagement;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CategoryTreeSection
{
	public class CategoryTreeContentBlock : ContentBlock
	{		 
		public CategoryTreeContentBlock()
		{
		}

		/// <summary>
		/// Levels count from 0 at the roots. With 2, level 0 and level 1 produce elements, and a
		/// call at level 2 returns null.
		/// </summary>
		const int maxDepth = 2;

		string title;

		public string Title
		{
			get
			{
				if (StringUtils.IsEmpty(title))
				{
					// An empty or unset title reads as this text, while the setter still stores
					// the raw value.
					return "CATEGORIES"; // DEFAULT
				}
				return title;
			}
			set
			{
				title = value;
			}
		}

		public override XmlElement DataToXml(ICmsGeneratorContext context)
		{
			XmlElement  xmlElement  = base.DataToXml(context);

			CategoryCollection categories = Catalogue.ActiveInstance.Categories.GetRoot() ;

			XmlElement  xmlCategories  = XmlUtils.CreateElement(xmlElement,"items");

			XmlUtils.AppendTextElement(xmlElement,"title",Title);

			foreach (Category category in categories)
			{
				XmlUtils.AppendElement(xmlCategories, GenerateCategoryTree(category, 0, context));
			}
			return xmlElement;
		}


		private XmlElement GenerateCategoryTree(Category category, int level, ICmsGeneratorContext context)
		{
			if (level == maxDepth) return null;

			XmlElement xmlCategory;

			System.Drawing.Size imageSize = System.Drawing.Size.Empty;
			
			// A category with an empty thumbnail id reports a 1x1 size instead of reading
			// ThumbnailImageSize.
			if (category.ThumbnailImageId != String.Empty)
				imageSize = category.ThumbnailImageSize;
			else
				imageSize = new System.Drawing.Size(1,1);

			xmlCategory = XmlUtils.CreateElement("category");

			XmlUtils.AddAttributes(xmlCategory, 
			"title", category.Name,
			"category-id", category.Id.ToString(),
			"category-image-id", category.ThumbnailImageId,
			"category-image-width", imageSize.Width.ToString(),
			"category-image-height", imageSize.Height.ToString());

			XmlUtils.AppendTextElement(xmlCategory, "level", category.Level.ToString());
			
			XmlUtils.AppendHtml(xmlCategory, "category-description", category.Description, context);

			// append subcategories
			XmlElement xmlSubCategories = XmlUtils.CreateElement( xmlCategory, "items" );			
			
			foreach (Category subCategory in category.Children)
			{
				XmlUtils.AppendElement(xmlSubCategories, 
					GenerateCategoryTree(subCategory, level + 1, context));
			}

			return xmlCategory;
		}

	}
}
