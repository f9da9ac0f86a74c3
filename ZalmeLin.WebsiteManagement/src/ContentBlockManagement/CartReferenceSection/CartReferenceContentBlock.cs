/*
 * Static HTML block, titled "Your cart" by default, that renders only when the website has a
 * shopping cart page.
 */
using ZalmeLin.WebsiteManagement.ContentBlockManagement.StaticSection;
using ZalmeLin.Framework.CmsService;
using System.Xml;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement.CartReferenceSection
{
    public class CartReferenceContentBlock : StaticHtml
    {
        protected override string DefaultTitle
        {
            get
            {
                return "Your cart";
            }
        }

        public override XmlElement DataToXml(ICmsGeneratorContext context)
        {
            // Returns null instead of an element when no cart page exists. The title and base data
            // are produced only when the cart page exists.
            if (!this.Website.ShoppingCartPageExists())
                return null;
            else
                return base.DataToXml(context);
        }

        public CartReferenceContentBlock()
            : base()
        {
        }
    }
}
