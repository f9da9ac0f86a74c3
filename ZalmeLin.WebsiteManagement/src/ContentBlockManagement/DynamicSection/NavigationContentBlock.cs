/*
 * Builds a nested XML menu of the site's pages. DataToXml starts at the website's RootPage and
 * recurses through GenerateNavigation. Each page visible in the menu becomes a menu-item with its
 * title, uri, pattern and level, and its children nest under an items element. The block's own
 * Webpage decides which item is marked active and where second-level sibling entries are added.
 */
#region

using System.Xml;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.Framework.CommonUtils;

#endregion

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection
{
	public class NavigationContentBlock : ContentBlock
	{
		public NavigationContentBlock()
		{
		}

		public override XmlElement DataToXml(ICmsGeneratorContext context)
		{
			XmlElement xmlElement = base.DataToXml(context);

			Website currentWebsite = Website;
			xmlElement.AppendElement(this.GenerateNavigation(currentWebsite.RootPage));

			return xmlElement;
		}

		private XmlElement GenerateNavigation(IWebpage webpage)
		{
			// A page hidden from the menu yields null, and its whole subtree is skipped because
			// the recursion below is never reached.
			if (!webpage.Pattern.IsVisibleInMenu)
				return null;

			XmlElement xmlElement = XmlUtils.CreateElement("menu-item");
			xmlElement.AppendTextElement("title", webpage.Name);
			xmlElement.AppendTextElement("relative-uri", webpage.RelativeUri);
			xmlElement.AppendTextElement("pattern", webpage.PatternName);
			xmlElement.AppendTextElement("level", webpage.Level.ToString());
			// Only the block's current page can be marked active, and only when it has children or
			// its parent is not a RootWebpage.
			if (webpage == Webpage && webpage.Children.Count > 0 || (webpage == Webpage && (!(webpage.Parent is RootWebpage))))
			{
				xmlElement.AddAttributes("active-page", "yes");
			}
			// When the current page sits two levels below the website root (its parent's parent is
			// RootPage), every child of its parent is listed as a second-level entry with title
			// and uri attributes, including the current page itself.
			if (webpage.Parent != null && webpage.Parent.Parent != null && webpage.Parent.Parent == Website.RootPage && webpage == Webpage)
			{
				foreach (Webpage item in webpage.Parent.Children)
				{
					XmlElement xmlElementSecondLevel = XmlUtils.CreateElement("second-level");
					xmlElementSecondLevel.AddAttributes("title", item.Name);
					xmlElementSecondLevel.AddAttributes("uri", item.RelativeUri);
					xmlElement.AppendElement(xmlElementSecondLevel);
				}
			}
			XmlElement xmlElementItems = xmlElement.CreateElement("items");
			foreach (Webpage child in webpage.Children)
			{
				xmlElementItems.AppendElement(this.GenerateNavigation(child));
			}
			return xmlElement;
		}
	}
}
