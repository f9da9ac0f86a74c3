/*
 * Base feature set for a website. Initialize registers a webpage hyperlink type resolver with the
 * owner's HTML features, and content blocks and webpages are allowed unless a subclass says
 * otherwise. Forbidden blocks are removed from a webpage after a traversal with a finder, and CMS
 * generator contexts are built for the active website.
 */
using System;
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.Framework.WebsiteService;
using ZalmeLin.Framework.Features;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.HtmlEditorService;

using ZalmeLin.WebsiteManagement.WebsiteHyperlinkSelector;

namespace ZalmeLin.WebsiteManagement {

	public abstract class AbstractWebsiteFeatures : IWebsiteFeatures, IFeatureService {

		public void Initialize(IFeatures featuresOwner) {
			featuresOwner.HtmlFeatures.RegistryHyperlinkTypeResolver(new WebpageHyperlinkTypeResolver());
		}

		public abstract BusinessObjectives BusinessObjectives { get; }
		public abstract bool PaymentsOnline { get; }

		public virtual bool HasContentBlock(string patternName) {
			return true;
		}

		public virtual bool HasWebpage(string patternName) {
			return true;
		}

		/// <summary>
		/// The argument must be a Webpage; anything else fails at the cast.
		/// </summary>
		public void RemoveForbiddenBlocks(object webpage) {
			CmsItemsToRemoveFinder cmsItemRemover = new CmsItemsToRemoveFinder(this);
			((Webpage)webpage).Traverse(cmsItemRemover);
			cmsItemRemover.RemoveForbiddenBlocks();
		}

		public ICmsGeneratorContext CreateCmsGeneratorContext(ZalmeLin.Framework.CmsService.GenerationMode generationMode) {
			// Throws when no website is active.
			if (WebsiteManager.Instance.ActiveWebsite == null) {
				throw new NullReferenceException("ActiveWebsite is null");
			}
			return new CmsGeneratorContext(WebsiteManager.Instance.ActiveWebsite, generationMode);
		}

	}
}
