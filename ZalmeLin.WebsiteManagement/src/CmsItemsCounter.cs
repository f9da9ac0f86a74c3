/*
 * Counts pages and content blocks while the website is traversed, acting as both the page and the
 * block handler. Each page handler passes the counter to the page's content, so the blocks inside
 * the page are counted by the same object.
 */
using ZalmeLin.TemplateManagement;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement
{
	/// <summary>
	/// Counts the number of the objects in website
	/// </summary>
	public class CmsItemsCounter: IContentBlockHandler, IWebpageHandler
	{
		private int contentBlocksCount = 0;
		private int webpagesCount = 0;
		private int dynamicPagesCount = 0;

		#region IContentBlockHandler	Members

		public bool Handle(IContentBlock block)
		{
			contentBlocksCount ++;
			return true;
		}

		public bool Handle(IWebpage page)
		{
			webpagesCount ++;
			IWebpagePattern pattern = page.Pattern;
			if (pattern.IsDynamicServerPage)
			{
				// A dynamic page is also counted in webpagesCount, so this is a subset of that
				// number.
				dynamicPagesCount ++;
			}
			page.Content.Traverse(this);
			return true;
		}

		public int Count
		{
			// Dynamic pages are left out of the sum because webpagesCount already holds them.
			get { return webpagesCount + contentBlocksCount; }
		}

		public int WebpagesCount
		{
			get{ return webpagesCount; }
		}

		public int DynamicPagesCount
		{
			get{ return dynamicPagesCount; }
		}
		#endregion
	}
}
