/*
 * Content block that adds a title element to the base XML. It falls back to DefaultTitle, "Search"
 * here and overridable by subclasses, when no title is set.
 */
using System.Xml;

using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.StaticSection
{
  public class StaticHtml : ContentBlock
  {
    public override System.Xml.XmlElement DataToXml(ICmsGeneratorContext context)
    {
      XmlElement root = base.DataToXml(context);

      // the StaticHtml content block needs an additional title node
      XmlUtils.AppendTextElement(root, "title", Title);
      return root;
    }

    private string title;

    public string Title
    {
      get
      {
        // An empty or unset title yields DefaultTitle, so clearing the title reverts to the
        // default instead of writing an empty element.
        if (!StringUtils.IsEmpty(title))
          return title;
        else
          return DefaultTitle;
      }
      set
      {
        title = value;
      }
    }

    protected virtual string DefaultTitle
    {
      get
      {
        return "Search";
      }
    }

    protected override void CollectConfigurationParts(ContentBlockConfigurationParts parts)
    {
      // Adds the delivery-address field, keyed to IsDeliveryAddressPresent.
      parts.AddField("delivery-address", IsDeliveryAddressPresent);
    }
  }
}
