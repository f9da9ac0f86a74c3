/*
 * Run over a page's blocks when the page editor commits: each block that owns media drops the
 * media usages its content no longer refers to.
 */
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;

namespace ZalmeLin.WebsiteManagement.WebpageEditor
{
	public class UnusedImagesCleaner : IContentBlockHandler
	{
		public UnusedImagesCleaner()
		{
		}

		public bool Handle(IContentBlock block)
		{
			ContentBlockWithAttachedImages mediaOwner = block as ContentBlockWithAttachedImages;
			if (mediaOwner != null && mediaOwner.MediaLibrary != null)
			{
				mediaOwner.RemoveDeadUsages();
			}
			return true;
		}
	}
}
