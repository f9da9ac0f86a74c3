/*
 * Builds the XML for a breadcrumb trail from the current webpage's ancestors. It walks up the
 * Parent links collecting ancestors nearest first. It then writes them in reverse so the root
 * comes first, and finishes with the current page's name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.ProductManagement;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.BreadcrumbSection
{
  public class BreadcrumbContentBlock : ContentBlock
  {
    public BreadcrumbContentBlock()
      : base()
    {
    }

    public override System.Xml.XmlElement DataToXml(ICmsGeneratorContext context)
    {
      XmlElement root = base.DataToXml(context);

      IWebpage webpage = this.Webpage;

      IList webpages = new ArrayList();

      for (; webpage.Parent != null;webpage = webpage.Parent)
      {
        webpages.Add(webpage.Parent);
      }

      // Example: page C under B under root A collects [B, A] and writes A, then B, then
      // current-webpage-name C. A page with no parent writes no webpage elements.
      for (int i = webpages.Count - 1; i > -1; i--)
      {
        XmlElement item = XmlUtils.CreateElement(root, "webpage");
        XmlUtils.AppendTextElement(item, "webpage-name", ((Webpage)webpages[i]).Name);
        XmlUtils.AppendTextElement(item, "webpage-url", ((Webpage)webpages[i]).RelativeUri);
      }

      XmlUtils.AppendTextElement(root, "current-webpage-name", this.Webpage.Name);

      return root;
    }
  }
}
