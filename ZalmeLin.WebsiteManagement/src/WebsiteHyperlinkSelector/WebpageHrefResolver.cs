/*
 * Turns a page id into that page's absolute path for generated output. It returns null when the
 * site has no page with that id, and requires the context's site to be a Website.
 */
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CmsService.Resolvers;

namespace ZalmeLin.WebsiteManagement.WebsiteHyperlinkSelector
{
	public class WebpageHrefResolver: AbstractHrefResolver
	{
		public override string Resolve(ICmsGeneratorContext generationContext, string resourceId)
		{
			Website website = (Website) generationContext.Website;
			Webpage webpage = website.FindWebpageById(resourceId);
			if (webpage == null)
			{
				return null;
			}

			return generationContext.Path.GetWebpageAbsolutePath(webpage.RelativeUri);
		}
	}
}
