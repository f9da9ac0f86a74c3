/*
 * Outputs the current webpage's name as a text element that reuses the name of the element built
 * by the base DataToXml, discarding that element's other content.
 */
#region

using System.Xml;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;

#endregion

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.DynamicSection
{
	public class WebpageTitleContentBlock : ContentBlock
	{
		public WebpageTitleContentBlock()
		{
		}

		public override XmlElement DataToXml(ICmsGeneratorContext context)
		{
			XmlElement xmlElementThis = base.DataToXml(context);

			Webpage webpage = this.Webpage;

			return XmlUtils.CreateTextElement(xmlElementThis.Name, webpage.Name);
		}
	}
}
