/*
 * Builds webpages from the descriptions held for a template, as the IWebpageFactory
 * implementation. CreateWebpage finds the description for a pattern name and delegates building to
 * it. WebpageDescriptionsAsTree gives the same descriptions arranged by base id.
 */
using System;
using System.Xml.Serialization;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;
using ZalmeLin.Framework.DataFlow;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.WebsiteBuilder
{
	public class WebpageFactory : EntityObject, IWebpageFactory, ICloneable
	{
		private ITemplate template;
		private WebpageDescriptionCollection webpageDescriptions;
		private WebpageDescriptionHierarchicalCollection webpageDescriptionsAsTree;

		public WebpageFactory(ITemplate template)
		{
			this.template = template;
			this.webpageDescriptions = new WebpageDescriptionCollection(this);
		}

		[PartOfCompositeEntity]
		public WebpageDescriptionCollection WebpageDescriptions
		{
			get
			{
				return this.webpageDescriptions;
			}
		}

		[IgnoreStoringAttribute]
		public WebpageDescriptionHierarchicalCollection WebpageDescriptionsAsTree
		{
			get
			{
				// Rebuilt on every read, so each call returns a new tree; the field keeps only the
				// latest one.
				webpageDescriptionsAsTree = new WebpageDescriptionHierarchicalCollection();
				webpageDescriptionsAsTree.CreateHierarchy(this.WebpageDescriptions);
				return webpageDescriptionsAsTree;
			}
		}

		public ITemplate Template
		{
			get
			{
				return this.template;
			}
		}
		
		public IWebpage CreateWebpage(string patternName)
		{
			WebpageDescription webpageDescr = null;

			// A missing pattern name surfaces as a BaseException that wraps the lookup's
			// ArgumentException. Failures while building the page are not wrapped.
			try
			{
				webpageDescr = this.webpageDescriptions.RequireWebpageDescriptionByPatternName(patternName);
			}
			catch (Exception exc)
			{
				throw new BaseException("CreateWebpage Fails", exc, new object[0]);
			}

			return webpageDescr.CreateWebpage();
		}
	}
}
