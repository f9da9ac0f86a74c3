/*
 * Renders pattern-list entries the same way WebpageRender does, including its icon lookup through
 * GetWebpageImageIndex.
 */
using ZalmeLin.WebsiteManagement.WebsitePagesEditor;

namespace ZalmeLin.WebsiteManagement.AddWebPage
{
	/// <summary>
	/// Summary description for AddWebpageRender.
	/// </summary>
	public class AddWebpageRender : WebpageRender
	{
		public override int GetImageIndex(object obj)
		{
			Webpage webpage = (Webpage) obj;
			return GetWebpageImageIndex(webpage);
		}
	}
}
