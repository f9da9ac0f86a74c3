/*
 * Editor task for a banner content block: Title is read and written, and Tip only read, straight
 * through to the current block.
 */
using System.Windows.Forms;

using ZalmeLin.Framework;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.EditFlow;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class BannerEditorController: ContentBlockEditorTask
	{
		public BannerEditorController()
		{
		}

        public AbstractBannerContentBlock AbstractBannerContentBlock
		{
            // The cast throws InvalidCastException if the task's block is not a banner block.
            get { return (AbstractBannerContentBlock) ContentBlock; }
		}

		public string Title
		{
            get { return AbstractBannerContentBlock.Title; }
            set { AbstractBannerContentBlock.Title = value; }
		}

		public string Tip
		{
            get { return AbstractBannerContentBlock.Tip; }
		}
	}
}
