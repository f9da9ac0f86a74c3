/*
 * Searches the traversal for the page whose Id equals the given id.
 */
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement
{
	public class WebpageByIdFinder : IWebpageHandler
	{
		
		private string id;
		private IWebpage result = null;

		public WebpageByIdFinder (string id)
		{
			this.id = id;
		}

		public bool Handle(IWebpage page)
		{
			if (page.Id == id)
			{
				result = page;
				// false is returned on a match and true otherwise. Result stays null when no
				// visited page has the id.
				return false;
			}
			return true;
		}
		public IWebpage Result
		{
			get {return result;}
		}
	}
}
