/*
 * Exports a menu block that describes three fixed pages: the site root, the website-map page and
 * the shopping-cart page. DataToXml finds the map and cart pages by the pattern names defined on
 * Website. It then appends one descriptor element per page.
 */
using ZalmeLin.Framework.CmsService;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement;
using ZalmeLin.Framework.CommonUtils;


namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.MenuAdditional
{
	public class MenuAdditionalContentBlock : ContentBlock
	{
		public MenuAdditionalContentBlock()
		{
		}

		public override System.Xml.XmlElement DataToXml(ICmsGeneratorContext context)
		{
			System.Xml.XmlElement structureProperties = base.DataToXml(context);

			IWebpage mapPage = Website.GetPageByPatternName(ZalmeLin.WebsiteManagement.Website.WebsiteMapPagePatternName);
			IWebpage cartPage = Website.GetPageByPatternName(ZalmeLin.WebsiteManagement.Website.ShoppingCartPagePatternName);

			structureProperties.AppendElement(GetPageDescriptor(Website.RootPage, "page-root"));
			structureProperties.AppendElement(GetPageDescriptor(mapPage, "page-website-map"));
			structureProperties.AppendElement(GetPageDescriptor(cartPage, "page-shopping-cart"));

			return structureProperties;
		}

		private System.Xml.XmlElement GetPageDescriptor(IWebpage page, string elementName)
		{
			// A page the lookup did not find gives null instead of an element.
			if (page == null)
			{
				return null;
			}
			// For the cart page this builds page-shopping-cart holding title, relative-uri and
			// pattern child elements taken from the page.
			System.Xml.XmlElement element = XmlUtils.CreateElement(elementName);

			element.AppendTextElement("title", page.Name);
			element.AppendTextElement("relative-uri", page.RelativeUri);
			element.AppendTextElement("pattern", page.PatternName);

			return element;
		}
	}
}
