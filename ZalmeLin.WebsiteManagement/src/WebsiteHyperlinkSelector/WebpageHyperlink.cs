/*
 * A link from HTML text to a page of the website: the anchor keeps the page's id in its
 * "uni-id-webpage" attribute, and the page's URL is resolved from that id when the HTML is
 * generated (WebpageHrefResolver), so the link follows the page through renames.
 */
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.HtmlEditorService.Hyperlinks;

namespace ZalmeLin.WebsiteManagement.WebsiteHyperlinkSelector
{
	public class WebpageHyperlink : AbstractHyperlink
	{
		public static readonly string WebpageIdAttributeName = "uni-id-webpage";

		private string webpageId = string.Empty;
		private ICmsGeneratorContext context;

		public WebpageHyperlink()
		{
		}

		public ICmsGeneratorContext Context
		{
			get { return context; }
			set { context = value; }
		}

		public string WebpageId
		{
			get { return webpageId; }
			set { webpageId = value; }
		}

		protected override void InitializeCurrentStateByAttributes(HyperlinkAttributeCollection attributes)
		{
			base.InitializeCurrentStateByAttributes(attributes);
			WebpageId = attributes[WebpageIdAttributeName];
		}

		protected override void SetAttributesByCurrentState(HyperlinkAttributeCollection attributes)
		{
			base.SetAttributesByCurrentState(attributes);
			attributes[WebpageIdAttributeName] = WebpageId;
		}

		public override string Href
		{
			get
			{
				if (context == null)
					return webpageId;
				return context.ResolveHref(WebpageIdAttributeName, webpageId);
			}
		}
	}
}
