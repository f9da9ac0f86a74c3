/*
 * Website map block whose XML is the base element with two aggregated blocks' XML appended. The
 * two blocks are a navigation block with pattern "webpages" and a category tree with pattern
 * "categories". An online-shop-name element is added when the website has a page with pattern
 * "page-online-shop".
 */
using System.Xml;

using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.EntityFlow;

using ZalmeLin.ProductManagement;
using ZalmeLin.Registration;

using ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.CategoryTreeSection;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.WebsiteMapSection
{
	public class WebsiteMapContentBlock: ContentBlock
	{
		private NavigationContentBlock navigationContentBlock;
		private CategoryTreeContentBlock categoryTreeContentBlock;

		public WebsiteMapContentBlock() : base()
		{
			navigationContentBlock = (NavigationContentBlock) CreateAggregatedBlock( typeof( NavigationContentBlock ) );
			// The pattern names of both inner blocks are fixed here, once, and never copied from
			// this block.
			navigationContentBlock.PatternName = "webpages";

			categoryTreeContentBlock = (CategoryTreeContentBlock) CreateAggregatedBlock( typeof( CategoryTreeContentBlock ) );
			categoryTreeContentBlock.PatternName = "categories";
		}

		public override XmlElement DataToXml( ICmsGeneratorContext context )
		{
			XmlElement result = base.DataToXml( context );

			// Navigation output is appended first, then the category tree, so the two always
			// appear in that order.
			XmlUtils.AppendElement( result, navigationContentBlock.DataToXml( context ) );
			XmlUtils.AppendElement( result, categoryTreeContentBlock.DataToXml( context ) );

			Webpage useOnlinePage = Website.GetPageByPatternName( "page-online-shop" );
			// When no page has that pattern name, the online-shop-name element is left out
			// entirely.
			if( useOnlinePage != null )
			{
				XmlUtils.AppendTextElement( result, "online-shop-name",  useOnlinePage.Name );
			}

			return result;
		}

	}
}
