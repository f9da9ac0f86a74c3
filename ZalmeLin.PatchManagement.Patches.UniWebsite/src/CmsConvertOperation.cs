/*
 * Converts the text of website content blocks by walking the page tree. PerformOperation hands
 * this object to RootPage.Traverse, and each page handler traverses that page's content with the
 * same object. Each block handler converts the block's Text through ConvertText. Both handlers
 * advance one shared counter, which is reported against the cmsItemsCount given to the
 * constructor.
 */
using NLog;
using ZalmeLin.Framework.AttachedFiles;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Operations;
using ZalmeLin.Framework.CommonUtils.Xslt;
using ZalmeLin.TemplateManagement.Cms;
using ZalmeLin.WebsiteManagement.ContentBlockManagement;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.CopyrightSection;
using ZalmeLin.WebsiteManagement.ContentBlockManagement.LogoSection;

namespace ZalmeLin.PatchManagement.Patches.UniWebsite
{
    public class CmsConvertOperation : AbstractConvertOperation
        , IContentBlockHandler
        , IWebpageHandler
    {
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (CmsConvertOperation));

        private bool isLogoProcessed = false;
        private bool isCopyrightProcessed = false;

        /// <summary>
        /// Both handlers share this index, so pages and blocks count as one sequence.
        /// </summary>
        private int currentCmsItemIndex = 0;
        private int cmsItemsCount;
        private IWebsite website;

        public CmsConvertOperation(IWebsite website, int cmsItemsCount)
        {
            this.website = website;
            this.cmsItemsCount = cmsItemsCount;
        }

        protected override void PerformOperation()
        {
            website.RootPage.Traverse(this);
        }

        #region IContentBlockHandler Members

        public bool Handle(IContentBlock block)
        {
            if (block is AbstractTextContentBlock)
            {
                AbstractTextContentBlock target = (AbstractTextContentBlock)block;
                target.Text = ConvertText(target.Text);
            }

            if (!isLogoProcessed && block is LogoContentBlock)
            {
                LogoContentBlock target = (LogoContentBlock)block;
                target.Text = ConvertText(target.Text);
                isLogoProcessed = true;
            }

            if (!isCopyrightProcessed && block is CopyrightContentBlock)
            {
                CopyrightContentBlock target = (CopyrightContentBlock)block;
                target.Text = ConvertText(target.Text);
                isCopyrightProcessed = true;
            }

            NotifyItemProcessed(string.Format("Page section {0}", block.Name));

            return true;
        }
        #endregion
        #region IWebpageHandler Members

        /// <summary>
        /// The page's blocks are handled before the page itself is reported, so a page's progress
        /// message comes after those of its sections.
        /// </summary>
        public bool Handle(IWebpage page)
        {
            page.Content.Traverse(this);
            NotifyItemProcessed(string.Format("Webpage {0}", page.Name));
            return true;
        }
        #endregion
        /// <summary>
        /// Reports the current index before incrementing it, so the first item reports 0 of
        /// cmsItemsCount.
        /// </summary>
        private void NotifyItemProcessed(string message)
        {
            NotifyProgress(message, currentCmsItemIndex, cmsItemsCount);
            currentCmsItemIndex++;
        }
    }
}
