/*
 * Marks the content of each visited page as changed; the cast requires every page to be a Webpage.
 */
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement
{
	public class ForceWebpageContentChanged : IWebpageHandler
	{
		#region IWebpageHandler	Members

		public bool Handle(IWebpage page)
		{
			((Webpage)page).ForceContentChanged ();
			return true;
		}
		#endregion
	}
}
