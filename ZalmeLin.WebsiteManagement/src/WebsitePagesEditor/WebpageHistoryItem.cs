/*
 * A place in the navigation history: a page of the site map, found again by its id.
 */
using ZalmeLin.Framework.NavigationHistory;

namespace ZalmeLin.WebsiteManagement.WebsitePagesEditor
{
	public class WebpageHistoryItem : AbstractHistoryItem
	{
		private WebsitePagesEditorTask task;
		private string webpageId;

		public WebpageHistoryItem(WebsitePagesEditorTask task, string webpageId, string webpageName) : base(webpageName)
		{
			this.task = task;
			this.webpageId = webpageId;
		}

		/// <summary>
		/// Looking the page up by id means a page deleted since the visit returns false instead of
		/// selecting a stale object.
		/// </summary>
		public override bool Navigate()
		{
			Webpage webpage = task.Website.FindWebpageById(webpageId);
			if (webpage == null)
			{
				return false;
			}
			task.SelectedWebpage = webpage;
			return true;
		}

		/// <summary>
		/// Compares the task by reference and ignores the name, so a page renamed after it was
		/// visited still equals its earlier entry.
		/// </summary>
		public override bool Equals(object obj)
		{
			WebpageHistoryItem other = obj as WebpageHistoryItem;
			return other != null && other.task == task && other.webpageId == webpageId;
		}

		/// <summary>
		/// Hashes only the id, which equal items share; a null id hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			return webpageId == null ? 0 : webpageId.GetHashCode();
		}
	}
}
