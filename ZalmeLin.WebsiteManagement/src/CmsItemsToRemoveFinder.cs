/*
 * Removal runs in two phases. During traversal the handlers only record the pages and blocks whose
 * pattern is not allowed by the website features. The caller then runs RemoveForbiddenBlocks, so
 * the tree does not change while it is being walked.
 */
using System.Collections;
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.Framework.WebsiteService;

namespace ZalmeLin.WebsiteManagement
{
	/// <summary>
	/// Finds web-objects which are not allowable by features config and remove them
	/// </summary>
	public class CmsItemsToRemoveFinder: IWebpageHandler, IContentBlockHandler
	{	
		private IWebsiteFeatures websiteFeatures;		
		private ArrayList webpageToRemove = new ArrayList();
		private ArrayList contentBlockToRemove = new ArrayList();

		public CmsItemsToRemoveFinder(IWebsiteFeatures websiteFeatures)
		{
			this.websiteFeatures = websiteFeatures;
		}

		#region IWebpageHandler	Members

		public bool Handle(IWebpage page)
		{
			if (websiteFeatures.HasWebpage(page.PatternName))
			{
				// Only allowed pages are searched for blocks. A page that is already marked for
				// removal is not descended into, so its blocks are not listed separately.
				page.Content.Traverse(this);
			}
			else
			{
				webpageToRemove.Add(page);
			}
			return true;
		}
		#endregion

		#region IContentBlockHandler	Members

		public bool Handle(IContentBlock block)
		{
			if (!websiteFeatures.HasContentBlock(block.PatternName))
			{
				contentBlockToRemove.Add(block);
			}
			return true;
		}

		#endregion
		
		public void RemoveForbiddenBlocks()
		{
			// Pages are removed first and then blocks. Neither list is cleared afterwards.
			foreach (IWebpage aPage in webpageToRemove)
			{
				aPage.Remove();
			}
			foreach (IContentBlock aBlock in contentBlockToRemove)
			{
				aBlock.Remove();
			}
		}		
	}
}
