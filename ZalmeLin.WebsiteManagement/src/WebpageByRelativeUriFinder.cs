/*
 * Searches the traversal for the page whose RelativeUri equals the given string.
 */
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.WebsiteManagement
{
	public class WebpageByRelativeUriFinder: IWebpageHandler
	{		
		private string relativeUti;
		private IWebpage result = null;

		public WebpageByRelativeUriFinder(string relativeUti)
		{
			this.relativeUti = relativeUti;
		}

		public bool Handle(IWebpage page)
		{
			// The string comparison is ordinal and case-sensitive. false is returned on a match,
			// and Result stays null when nothing matches.
			if (page.RelativeUri == relativeUti)
			{
				result = page;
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
