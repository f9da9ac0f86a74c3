/*
 * Gives HTML generation everything it needs for one website in one generation mode. Link
 * attributes are resolved through the href resolvers registered in Features.HtmlFeatures, and
 * element attributes through the registered attribute updaters. Both receive this context, so they
 * can read the media library and the paths. Path picks the local or publish location from the
 * mode. RefreshManagedHtmlValues runs the HTML through XmlUtils.PrepareHtml, using an owner object
 * that wraps this same context.
 */
using System;
using ZalmeLin.Framework.CmsService;
using ZalmeLin.Framework.CommonUtils;
using static ZalmeLin.Framework.FeatureSet;
using ZalmeLin.Framework.HtmlEditorService;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.WebsiteManagement
{
	public class CmsGeneratorContext : ICmsGeneratorContext
	{
		private Website website;
		private GenerationMode generationMode;
		private IHtmlOwner htmlOwner;

		public CmsGeneratorContext(Website website, GenerationMode generationMode)
		{
			this.website = website;
			this.generationMode = generationMode;
			// The owner is built around this context, so RefreshManagedHtmlValues hands the
			// current website and mode to XmlUtils.PrepareHtml.
			this.htmlOwner = new Framework.HtmlEditorService.DefaultHtmlOwner(this);
		}		

		#region IWebsite	Members

		public GenerationMode GenerationMode
		{
			get { return generationMode;}
		}

		public object Website
		{
			get { return website; }
		}

		public void UpdateManagedAttributes(string elementName, IHtmlAttributeCollection elementAttributes)
		{
			IAttributesUpdaterCollection updaters = Features.HtmlFeatures.AttributesUpdater;
			// Only elements that have a registered updater are changed; the attributes of any
			// other element are left as they are.
			if (updaters.Contains(elementName))
			{
				updaters [elementName]. Update(this, elementAttributes);
			}
		}

		public string ResolveHref(IHtmlAttributeCollection attributes)
		{
			// The resolver is chosen from the set of attribute names. Its IdName attribute then
			// supplies the resource id, and null is returned when no resolver matches.
			IHrefResolver hrefResolver = Features.HtmlFeatures.HrefResolver.FindDescriptorByAttributeNames (attributes.Names);
			if (hrefResolver == null)
				return null;
			return ResolveHref(hrefResolver, attributes [hrefResolver.IdName]);
		}

		public string ResolveHref(string attributeName, string attributeValue)
		{
			IHrefResolver hrefResolver = Features.HtmlFeatures.HrefResolver[attributeName];
			return ResolveHref(hrefResolver, attributeValue);
		}

		/// <summary>
		/// Both public overloads end here, so a null resolver from either lookup gives a null href
		/// rather than a call.
		/// </summary>
		private string ResolveHref(IHrefResolver hrefResolver, string resourceId)
		{
			if (hrefResolver == null)
				return null;
			return hrefResolver.Resolve (this, resourceId);
		}

		public IMediaLibrary MediaLibrary
		{
			get { return website.MediaLibrary; }
		}

		public IWebsitePath PublishPath
		{
			get { return website.PublishPath; }
		}

		public IWebsitePath LocalPath
		{
			get { return website.LocalPath; }
		}

		public IWebsitePath Path
		{
			get 
			{
				// Every mode other than Publish, not just a preview mode, uses the local path.
				if (GenerationMode != GenerationMode.Publish)
					return LocalPath;
				return PublishPath;
			}
		}

		public string RefreshManagedHtmlValues(string htmlText)
		{			
			return XmlUtils.PrepareHtml (htmlText, htmlOwner);
		}

		#endregion
	}
}
